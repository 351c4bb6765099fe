/*
 * Shows the absence records of a warning period and sends them as SMS, with a frmLogin window
 * doing the portal work. The login form raises events that fill the period combo, retitle and hide
 * its own window, and replace the record list, while this form calls back into it to list a period
 * and to mark students as sent. _records is shared between the fetch event and the send handler,
 * so a send always uses the list fetched last. The login window is shown when this form first
 * appears and is disposed when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Sms;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Forms.Sms.ESchool
{
    /// <summary>
    /// Hosts the absence SMS: the portal's sign-in window stays open behind this one, which lists
    /// the absences of a warning period, sends them to the parents and marks them as sent.
    /// </summary>
    public partial class frmAbsenceSms : Form
    {
        /// <summary>
        /// Created and owned by this form: it is shown in frmAbsenceSms_Shown and disposed in
        /// frmAbsenceSms_FormClosed.
        /// </summary>
        private readonly frmLogin _login;
        /// <summary>
        /// Starts empty so btnSend_Click can loop over it before any period has been listed.
        /// </summary>
        private List<AbsenceRecord> _records = new List<AbsenceRecord>();

        public frmAbsenceSms()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());
            dgvRecords.AutoGenerateColumns = false;

            _login = new frmLogin();
            // The handlers are attached here, before the window is shown in Shown, so none of its
            // events are raised before this form listens.
            _login.PeriodsFetched += Login_PeriodsFetched;
            _login.LoggedIn += (sender, e) =>
            {
                _login.Hide();
                Text = $"Devamsızlık SMS - {_login.UserName}";
            };
            // The chained assignment keeps the fetched list in _records and binds that same
            // instance to the grid, so sending works on exactly the rows shown.
            _login.AbsenceRecordsFetched += (sender, e) => dgvRecords.DataSource = _records = e.Records;
        }

        private void Login_PeriodsFetched(object sender, PeriodFetchedArgs e)
        {
            // SelectedValue then yields each pair's Key, which btnList_Click needs to be an int.
            cbPeriod.DisplayMember = "Value";
            cbPeriod.ValueMember = "Key";
            cbPeriod.DataSource = e.Periods;
        }

        private void frmAbsenceSms_Shown(object sender, EventArgs e)
        {
            // Passing this as owner keeps the sign-in window above this form; Show rather than
            // ShowDialog leaves both windows usable.
            _login.Show(this);
        }

        private void btnList_Click(object sender, EventArgs e)
        {
            // Nothing is listed when no period is selected or the value is not an int.
            if (cbPeriod.SelectedValue is int period)
            {
                _login.List(period);
            }
        }

        /// <summary>
        /// Each listed student's message goes to the contacts kept for SMS; the students reached are
        /// then marked as sent on the portal.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                var students = Singleton<StudentService>.Instance.GetList();
                var messages = new List<SmsMessage>();
                var studentNumbers = new List<string>();
                foreach (var record in _records)
                {
                    // Numbers are compared as strings, the stored one formatted and the record's
                    // trimmed, so stored 123 matches a record holding " 123 ". A missing student
                    // or a null contact list gives null, and the record is skipped.
                    var contacts = students.FirstOrDefault(s => s.StudentNumber.ToString() == record.StudentNumber.Trim())?
                        .Contacts?.Where(c => c.UseForSms).ToList();
                    if (contacts == null || contacts.Count == 0)
                    {
                        continue;
                    }

                    var body = TemplateService.GetAbsenceSmsTemplate(record);
                    messages.AddRange(contacts.Select(c => new SmsMessage { Phone = c.Phone, Subject = SmsTitles.ParentTitle, Body = body }));
                    // Only students who got at least one message are collected, so those without
                    // SMS contacts are not marked as sent.
                    studentNumbers.Add(record.StudentNumber);
                }

                var result = Singleton<SmsService>.Instance.Send(messages);
                // On failure nothing is marked, so the same records can be sent again.
                if (!result.IsSuccess)
                {
                    MB.Show(result);
                    return;
                }

                _login.MarkAsSent(studentNumbers);
                MB.Info(result.Message);
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void frmAbsenceSms_FormClosed(object sender, FormClosedEventArgs e)
        {
            _login.Dispose();
        }
    }
}
