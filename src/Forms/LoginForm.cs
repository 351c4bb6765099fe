/*
 * Signs the user in. The fields start with the stored email and password, both are checked for
 * emptiness, and Login runs under the splash screen. The values are saved to Config and the form
 * closed only after Login returns without an exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.User;

namespace PelroNia.WinClient.Forms
{
    /// <summary>
    /// The first window. It closes once the user has signed in; closing it otherwise ends the
    /// program.
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();

            Icon = Icon.FromHandle(Properties.Resources.icon.GetHicon());
            txtEmail.Text = Config.Email;
            txtPassword.Text = Config.Password;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the email is trimmed; the password is used exactly as typed.
            var email = txtEmail.Text.Trim();
            if (string.IsNullOrEmpty(email))
            {
                MB.Warn("EmailRequired");
                return;
            }

            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MB.Warn("PasswordRequired");
                return;
            }

            try
            {
                SplashScreen.Show(() => Singleton<UserService>.Instance.Login(email, txtPassword.Text));
            }
            catch (Exception exception)
            {
                // The exception's message is shown as a warning, and the form stays open with
                // Config unchanged.
                MB.Warn(exception.Message);
                return;
            }

            Config.Email = email;
            Config.Password = txtPassword.Text;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
