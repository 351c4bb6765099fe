using System;
using System.Drawing;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using TOkuyucu;

namespace PelroNia.WinClient.Forms.Scan
{
    /// <summary>
    /// What the camera and file scan windows share: the layout of the base's controls, and an exam
    /// must be chosen before scanning starts.
    /// </summary>
    public partial class ScanForm : ScanFormBase
    {
        public ScanForm()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());
        }

        private void ScanForm_Load(object sender, EventArgs e)
        {
            // Bound once the form is being shown: under Mono a grid bound earlier gets its columns
            // again when shown, the hidden Id column among them.
            Bind();
        }

        protected override bool OnStartScanning()
        {
            if (_exam == null)
            {
                MB.Warn(nameof(TOGlobal.Culture.ChooseExam));
                return false;
            }

            return true;
        }
    }
}
