using System.Net;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Forms
{
    /// <summary>
    /// The progress of one file download, shown modally while the file comes in and shown again
    /// for the next file.
    /// </summary>
    public partial class ProgressSceen : Form
    {
        public ProgressSceen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the progress. The window gets its handle here, so a download that ends before
        /// ShowDialog closes it through the message queue, once the dialog runs.
        /// </summary>
        public void Reset()
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            progressBar.Value = 0;
            lblStatus.Text = string.Empty;
        }

        /// <summary>
        /// Safe to call from the download's thread.
        /// </summary>
        public void UpdateStatus(DownloadProgressChangedEventArgs e)
        {
            this.InvokeIfRequired(f =>
            {
                progressBar.Value = e.ProgressPercentage;
                lblStatus.Text = $"{e.BytesReceived / 1024} KB / {e.TotalBytesToReceive / 1024} KB";
            });
        }
    }
}
