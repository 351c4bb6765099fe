/*
 * Runs a student import from the portal through one ESchool instance whose events drive this form.
 * The login button calls Login, and a failed attempt shows the new captcha and re-enables the
 * button. On the class step the user pairs portal classes with classrooms once, after which the
 * form switches the step to fetching students and reloads the page. The fetched students go to
 * frmESchoolSave and the form closes. Closing the form cancels and then disposes the ESchool
 * instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;

namespace PelroNia.WinClient.Forms.Student
{
    /// <summary>
    /// Hosts the student import: signs in to the portal, pairs its classes with the school's
    /// classrooms, and hands the students read to frmESchoolSave.
    /// </summary>
    public partial class frmESchoolImport : Form
    {
        private readonly ESchool _eschool;
        private bool _classesMatched;

        public frmESchoolImport()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());
            // Index 1 is the default school type, and its text is what Login receives.
            cbSchoolType.SelectedIndex = 1;

            // The emulation value must be there before the first WebBrowser is made.
            Sms.ESchool.frmLogin.WriteRegistry();
            // Handlers are attached here, before Login can run, so the first FormInitialized
            // captcha reaches pbCaptcha.
            _eschool = new ESchool();
            _eschool.FormInitialized += (sender, e) => pbCaptcha.Image = e.CaptchaImage;
            _eschool.LoginFailed += ESchool_LoginFailed;
            _eschool.LoggedIn += (sender, e) => Text = $"E-Okul'dan Öğrenci Aktar - {e.Name}";
            _eschool.ProgressChanged += ESchool_ProgressChanged;
            _eschool.ClassesFetched += ESchool_ClassesFetched;
            _eschool.StudentsFetched += ESchool_StudentsFetched;
        }

        private void ESchool_LoginFailed(object sender, FormInitializedEventArgs e)
        {
            MB.Warn("ESchoolLoginFailed");
            pbCaptcha.Image = e.CaptchaImage;
            btnLogin.Enabled = true;
        }

        private void ESchool_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws outside 0..100, so the percentage is clamped first: 130
            // becomes 100 and -5 becomes 0.
            pbProgress.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            // A UserState that is not a string clears the label.
            lblProgress.Text = e.UserState as string;
        }

        /// <summary>
        /// Raised on every page load of the class step: the pairing is asked for once.
        /// </summary>
        private void ESchool_ClassesFetched(object sender, ClassesFetchedEventArgs e)
        {
            if (_classesMatched)
            {
                return;
            }

            // The flag is set before the dialog opens, so later page loads of the class step
            // return above instead of asking again.
            _classesMatched = true;
            // Classes that ClassInfoEqualityComparer treats as equal are shown to the user once.
            using (var frm = new frmESchoolClassMatch(e.Classes.Distinct(new ClassInfoEqualityComparer()).ToList()))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    // Cancelling the pairing ends the whole import, and FormClosed then cancels
                    // ESchool.
                    Close();
                    return;
                }

                _eschool.Classes = frm.ClassList;
            }

            _eschool.FetchContacts = chkContacts.Checked;
            _eschool.CurrentStep = Step.FetchingStudents;
            // Options and step must be set before this reassignment, because reloading the current
            // URL makes the next page load run under FetchingStudents.
            _eschool.Browser.Url = _eschool.Browser.Document.Url;
        }

        private void ESchool_StudentsFetched(object sender, StudentsFetchedEventArgs e)
        {
            using (var frm = new frmESchoolSave(e.Students))
            {
                frm.ShowDialog(this);
            }

            Close();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCaptcha.Text) || string.IsNullOrWhiteSpace(txtUsername.Text) ||
                string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                MB.Warn("ESchoolLoginRequired");
                return;
            }

            try
            {
                _eschool.Login(txtUsername.Text, txtPassword.Text, txtCaptcha.Text, cbSchoolType.Text);
                // The button is disabled only when Login returns without throwing; LoginFailed
                // turns it back on.
                btnLogin.Enabled = false;
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void frmESchoolImport_FormClosed(object sender, FormClosedEventArgs e)
        {
            _eschool.Cancel();
            _eschool.Dispose();
        }
    }
}
