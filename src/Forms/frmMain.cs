using System;
using System.Drawing;
using System.Windows.Forms;
using Serilog;
using PelroNia.WinClient.Forms.Coefficients;
using PelroNia.WinClient.Forms.Exam;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Update;

namespace PelroNia.WinClient.Forms
{
    /// <summary>
    /// The main window: the signed-in school in the header and one tab page per job.
    /// </summary>
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();

            Icon = Icon.FromHandle(Properties.Resources.icon.GetHicon());
            ShowUser();
            AddPage("Öğrenciler", () => new Student.ucStudents());
            AddPage("Sınavlar", () => new ucExams());
            AddPage("Katsayılar", () => new UcHSCoefficient());
            AddPage("Raporlar", () => new Report.ucReport());
            AddPage("SMS / E-Okul", () => new Sms.ucSms());
        }

        /// <summary>
        /// Hosts a job's control on a page of its own. The control is made again each time the
        /// page is shown, so it lists what was changed on the other pages.
        /// </summary>
        private void AddPage(string text, Func<Control> create)
        {
            var page = new TabPage(text);
            void Show()
            {
                var control = create();
                control.Dock = DockStyle.Fill;
                var old = page.Controls.Count > 0 ? page.Controls[0] : null;
                page.Controls.Clear();
                old?.Dispose();
                page.Controls.Add(control);
            }

            tabMain.Selected += (sender, e) =>
            {
                if (e.TabPage == page)
                {
                    Show();
                }
            };
            Show();
            tabMain.TabPages.Add(page);
        }

        /// <summary>
        /// Program replaces Context.User every 10 seconds; the header follows it.
        /// </summary>
        private void ShowUser()
        {
            lblSchool.Text = Context.User.SchoolName;
            lblUser.Text = Context.User.Email;
            lblLicense.Text = Context.LicenseTypeName;
            lblSms.Text = $"SMS: {Context.User.SmsBalance}";
        }

        private void timerUser_Tick(object sender, EventArgs e)
        {
            ShowUser();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                if (Singleton<UpdateService>.Instance.CheckIfNewVersionPublished())
                {
                    MB.Info("NewVersionPublished");
                }
            }
            catch (Exception exception)
            {
                Log.Warning(exception, "Version check failed");
            }
        }
    }
}
