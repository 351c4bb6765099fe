/*
 * Scans an exam's sheets from a camera: the constructor builds the layout and preselects a camera,
 * OnStartScanning checks the exam and then the camera, OnStart opens the scan session and starts
 * the reader on that camera, and OnFinishScanning stops the reader.
 */
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Scan;

namespace PelroNia.WinClient.Forms.Scan
{
    /// <summary>
    /// Scans the students' sheets of an exam held before the chosen camera.
    /// </summary>
    public partial class frmCameraScan : ScanForm
    {
        public frmCameraScan()
        {
            InitializeComponent();
            Initialize();

            // The first camera is picked only when none is selected and the list has any.
            if (cmbCamera.SelectedIndex < 0 && cmbCamera.Items.Count > 0)
            {
                cmbCamera.SelectedIndex = 0;
            }
        }

        protected override bool OnStartScanning()
        {
            // The base's exam check runs first, so the camera warning appears only once an exam is
            // chosen.
            if (!base.OnStartScanning())
            {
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
            // The session command and the reader are given the same camera name.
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
