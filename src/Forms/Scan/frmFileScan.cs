using System;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Scan;

namespace PelroNia.WinClient.Forms.Scan
{
    /// <summary>
    /// Scans the students' sheets of an exam from the chosen files, one after another.
    /// </summary>
    public partial class frmFileScan : ScanForm
    {
        private string[] _files = new string[0];

        public frmFileScan()
        {
            InitializeComponent();
            Initialize();
        }

        private void btnChooseFiles_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, Filter = "Okuma dosyaları (*.txt)|*.txt|Tüm dosyalar (*.*)|*.*" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _files = dialog.FileNames;
                    lblFiles.Text = $"{_files.Length} dosya seçildi";
                }
            }
        }

        protected override bool OnStartScanning()
        {
            if (!base.OnStartScanning())
            {
                return false;
            }

            if (_files.Length == 0)
            {
                MB.Warn("ChooseScanFiles");
                return false;
            }

            return true;
        }

        protected override void OnStart()
        {
            _scanSessionCommand = new StartScanSessionCommand { ExamId = _exam.Id, ByFile = true, Source = string.Join(";", _files) };
            Singleton<ScanService>.Instance.Start(_scanSessionCommand);
            // The files are read once the wait window has closed, since a read may open the new
            // student dialog or a message.
            BeginInvoke(new MethodInvoker(() =>
            {
                foreach (var file in _files)
                {
                    _opticalMarkReader.Read(file);
                }
            }));
        }
    }
}
