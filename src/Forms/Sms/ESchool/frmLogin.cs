/*
 * Collects user name, password, captcha answer and school level and passes them to a
 * BrowserWrapper it owns, showing the captcha images that wrapper supplies. It forwards the
 * wrapper's LoggedIn, PeriodsFetched and AbsenceRecordsFetched events to its own subscribers and
 * records the logged-in name in UserName. List and MarkAsSent are pass-throughs to the wrapper.
 * The registry value is written before the wrapper is built, and the wrapper starts navigating as
 * soon as it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Student;

namespace PelroNia.WinClient.Forms.Sms.ESchool
{
    public class frmLogin : Form
    {
        /// <summary>
        /// Keys fill the combo box; the mapped value is what Login receives, so selecting LİSE
        /// passes Ortaöğretim.
        /// </summary>
        private static readonly Dictionary<string, string> SchoolTypes = new Dictionary<string, string>
        {
            {"OKUL ÖNCESİ", "Okul Öncesi"},
            {"İLKOKUL-ORTAOKUL", "İlkokul-Ortaokul"},
            {"LİSE", "Ortaöğretim"},
        };

        private readonly BrowserWrapper _browser;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Label label4;
        private ComboBox cbSchoolType;
        private TextBox txtPassword;
        private TextBox txtUsername;
        private Label label3;
        private Label label2;
        private TextBox txtCaptcha;
        private Label label1;
        private PictureBox pbCaptcha;
        private Button btnLogin;

        public event EventHandler<PeriodFetchedArgs> PeriodsFetched;

        public event EventHandler<LoggedInEventArgs> LoggedIn;

        public event EventHandler<AbsenceRecordsFetchedEventArgs> AbsenceRecordsFetched;

        public frmLogin()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Properties.Resources.icon.GetHicon());
            WriteRegistry();
            _browser = new BrowserWrapper();
            _browser.LoggedIn += Browser_LoggedIn;
            _browser.FormInitialized += Browser_FormInitialized;
            _browser.LoginFailed += Browser_LoginFailed;
            _browser.PeriodsFetched += BrowserOnPeriodsFetched;
            _browser.AbsenceRecordsFetched += BrowserOnAbsenceRecordsFetched;

            cbSchoolType.Items.AddRange(SchoolTypes.Keys.ToArray());
            // Preselects an entry; with the DropDownList style the user cannot clear it, so
            // SelectedItem has a value when the button is clicked.
            cbSchoolType.SelectedIndex = 1;
        }

        private void BrowserOnAbsenceRecordsFetched(object sender, AbsenceRecordsFetchedEventArgs e)
        {
            AbsenceRecordsFetched?.Invoke(this, e);
        }

        private void BrowserOnPeriodsFetched(object sender, PeriodFetchedArgs e)
        {
            PeriodsFetched.Invoke(this, e);
        }

        public string UserName { get; set; }

        private void Browser_LoggedIn(object sender, LoggedInEventArgs e)
        {
            // Stored before forwarding, so LoggedIn subscribers can already read UserName.
            UserName = e.Name;
            LoggedIn?.Invoke(this, e);
        }

        private void Browser_FormInitialized(object sender, FormInitializedEventArgs e)
        {
            // Shows the captcha image carried by the event, which the user types into txtCaptcha.
            pbCaptcha.Image = e.CaptchaImage;
        }

        private void Browser_LoginFailed(object sender, FormInitializedEventArgs e)
        {
            MessageBox.Show("Hatalı giriş.Lütfen giriş bilgilerinizi kontrol ediniz", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // A failed attempt brings a new captcha; the button disabled in btnLogin_Click is
            // enabled again for a retry.
            pbCaptcha.Image = e.CaptchaImage;
            btnLogin.Enabled = true;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failing field, with whitespace-only text
            // counted as empty.
            if (string.IsNullOrWhiteSpace(txtCaptcha.Text))
            {
                MessageBox.Show("Lütfen resimdeki rakamları giriniz", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtUsername.Text))
            {
                MessageBox.Show("Lütfen e-okul kullanıcı adını giriniz", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                MessageBox.Show("Lütfen e-okul şifrenizi giriniz", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (cbSchoolType.SelectedItem.ToString() == string.Empty)
            {
                MessageBox.Show("Lütfen okul tipini seçiniz", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The displayed key is translated through SchoolTypes; the button stays disabled until
            // LoginFailed enables it again.
            _browser.Login(txtUsername.Text, txtPassword.Text, txtCaptcha.Text, SchoolTypes[cbSchoolType.SelectedItem.ToString()]);
            btnLogin.Enabled = false;
        }

        public void List(int selectedPeriod)
        {
            // The wrapper clicks the page's list button and expects the Fetching page to load
            // next.
            _browser.List(selectedPeriod);
        }

        public void MarkAsSent(IEnumerable<string> studentNumbers)
        {
            _browser.MarkAsSent(studentNumbers);
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it if missing; writing under the current user
        /// needs no administrator rights.
        /// </summary>
        internal static void WriteRegistry()
        {
            try
            {
                // The value is keyed by executable file name, so it only applies while the process
                // runs as PelroNia.exe. A failure is shown, and the form still opens.
                using (var rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION"))
                {
                    rk.SetValue("PelroNia.exe", 0x2AF9, Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                // ToString shows the exception type, message and stack trace.
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here before the base form's cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: captcha image at top, then captcha, user name, password and school
        /// level fields in one group, with the login button below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.cbSchoolType = new ComboBox();
            this.txtPassword = new TextBox();
            this.txtUsername = new TextBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtCaptcha = new TextBox();
            this.label1 = new Label();
            this.pbCaptcha = new PictureBox();
            this.btnLogin = new Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaptcha)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbSchoolType);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Controls.Add(this.txtUsername);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtCaptcha);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pbCaptcha);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(346, 219);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "E-Okul Giriş Bilgileri";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 189);
            this.label4.Name = "label4";
            this.label4.Size = new Size(84, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Eğitim Kademesi";
            // 
            // cbSchoolType
            // 
            this.cbSchoolType.DisplayMember = "1";
            this.cbSchoolType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSchoolType.FormattingEnabled = true;
            this.cbSchoolType.Location = new Point(136, 186);
            this.cbSchoolType.Name = "cbSchoolType";
            this.cbSchoolType.Size = new Size(200, 21);
            this.cbSchoolType.TabIndex = 7;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(136, 149);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(200, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(136, 114);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(200, 20);
            this.txtUsername.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 152);
            this.label3.Name = "label3";
            this.label3.Size = new Size(28, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Şifre";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 117);
            this.label2.Name = "label2";
            this.label2.Size = new Size(64, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Kullanıcı Adı";
            // 
            // txtCaptcha
            // 
            this.txtCaptcha.Location = new Point(136, 82);
            this.txtCaptcha.Name = "txtCaptcha";
            this.txtCaptcha.Size = new Size(200, 20);
            this.txtCaptcha.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 85);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Resimdeki Rakamlar";
            // 
            // pbCaptcha
            // 
            this.pbCaptcha.Location = new Point(136, 19);
            this.pbCaptcha.Name = "pbCaptcha";
            this.pbCaptcha.Size = new Size(200, 50);
            this.pbCaptcha.TabIndex = 0;
            this.pbCaptcha.TabStop = false;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(273, 237);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 12;
            this.btnLogin.Text = "Giriş";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(371, 273);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnLogin);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.HelpButton = true;
            this.Name = "frmLogin";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "E-Okul Oturum Acma";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaptcha)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
