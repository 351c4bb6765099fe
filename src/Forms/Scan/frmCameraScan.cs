using System;
using System.Drawing;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Scan;
using TOkuyucu;

namespace PelroNia.WinClient.Forms.Scan
{
    /// <summary>
    /// Scans the students' sheets of an exam held before the chosen camera.
    /// </summary>
    public partial class frmCameraScan : ScanFormBase
    {
        public frmCameraScan()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());
            Initialize();

            if (cmbCamera.SelectedIndex < 0 && cmbCamera.Items.Count > 0)
            {
                cmbCamera.SelectedIndex = 0;
            }
        }

        private void frmCameraScan_Load(object sender, EventArgs e)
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

            if (cmbCamera.CameraName == null)
            {
                MB.Warn("ChooseCamera");
                return false;
            }

            return true;
        }

        protected override void OnStart()
        {
            _scanSessionCommand = new StartScanSessionCommand { ExamId = _exam.Id, ByCamera = true, Source = cmbCamera.CameraName };
            Singleton<ScanService>.Instance.Start(_scanSessionCommand);
            _opticalMarkReader.Start(cmbCamera.CameraName);
        }

        protected override void OnFinishScanning()
        {
            _opticalMarkReader.Durdur();
        }
    }
}
