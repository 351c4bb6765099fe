using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelroNia.WinClient.Infrastructure
{
    /// <summary>
    /// Shows a wait window while the action runs and returns when it has finished. The action runs
    /// on the caller's thread, so it may open dialogs; its exception reaches the caller.
    /// </summary>
    public static class SplashScreen
    {
        public static void Show(Action action)
        {
            using (var form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(260, 60),
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                Text = "PelroNia"
            })
            {
                form.Controls.Add(new Label { Text = "Lütfen bekleyiniz...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                form.Show();
                form.Refresh();
                try
                {
                    action();
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
