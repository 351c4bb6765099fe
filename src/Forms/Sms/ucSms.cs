/*
 * Lists the user's sent SMS messages and opens the student import, absence SMS and exam result SMS
 * dialogs modally. After either SMS dialog closes, the list is reloaded by calling the Load
 * handler again, so new sends appear; the import dialog does not reload it.
 */
using System;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Sms.ESchool;
using PelroNia.WinClient.Forms.Student;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Sms;

namespace PelroNia.WinClient.Forms.Sms
{
    /// <summary>
    /// The SMS / E-Okul page: the student import and the absence SMS from the e-school portal, the
    /// exam result SMS, and the messages sent.
    /// </summary>
    public partial class ucSms : UserControl
    {
        public ucSms()
        {
            InitializeComponent();
            dgvSms.AutoGenerateColumns = false;
        }

        private void ucSms_Load(object sender, EventArgs e)
        {
            try
            {
                // Errors are shown, not thrown, because this runs both on load and after each SMS
                // dialog closes.
                dgvSms.DataSource = Singleton<SmsService>.Instance.GetUserSmsList();
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void btnESchoolImport_Click(object sender, EventArgs e)
        {
            using (var frm = new frmESchoolImport())
            {
                frm.ShowDialog();
            }
        }

        private void btnAbsenceSms_Click(object sender, EventArgs e)
        {
            using (var frm = new frmAbsenceSms())
            {
                frm.ShowDialog();
            }

            // Reloading here happens only after the dialog has been disposed, so the list includes
            // everything it sent.
            ucSms_Load(sender, e);
        }

        private void btnExamResultSms_Click(object sender, EventArgs e)
        {
            using (var frm = new frmExamResultSms())
            {
                frm.ShowDialog();
            }

            ucSms_Load(sender, e);
        }
    }
}
