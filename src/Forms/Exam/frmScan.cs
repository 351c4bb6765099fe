using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.Omr;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.Exam
{
    /// <summary>
    /// Reads an answer key held before the camera; after OK the caller takes the part, booklet and
    /// answers read. The camera runs while the dialog is shown and is released when it closes.
    /// </summary>
    public partial class frmScan : Form
    {
        private readonly ExamBookletType _bookletType;
        private readonly OpticalMarkReader _opticalMarkReader;

        public frmScan(OpticalFormTypeModel formType, ExamBookletType bookletType)
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());

            _bookletType = bookletType;
            _opticalMarkReader = new OpticalMarkReader(pbImage, pbScannedImage);
            _opticalMarkReader.LoadConfiguration(formType.Configuration);
            _opticalMarkReader.FormRead += OpticalMarkReaderOnFormRead;

            if (cmbCamera.SelectedIndex < 0 && cmbCamera.Items.Count > 0)
            {
                cmbCamera.SelectedIndex = 0;
            }
        }

        public int FormPart { get; private set; }

        public char Booklet { get; private set; }

        public IEnumerable<char> Answers { get; private set; }

        private void StartCamera(object sender, EventArgs e)
        {
            if (IsHandleCreated && cmbCamera.CameraName != null)
            {
                _opticalMarkReader.Start(cmbCamera.CameraName);
            }
        }

        private void frmScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            _opticalMarkReader.Durdur();
        }

        private void OpticalMarkReaderOnFormRead(object sender, FormReadEventArgs e)
        {
            // The camera reads on a thread of its own.
            this.InvokeIfRequired(f =>
            {
                // With several booklets only a sheet marked with one of them says whose key it is.
                if (_bookletType.Id != ExamBookletType.Single.Id && !ExamBookletType.GetBooklets(_bookletType).Contains(e.Booklet.ToString()))
                {
                    lblStatus.Text = "Kitapçık türü işaretlenmemiş. Kitapçığı işaretli bir form okutunuz.";
                    return;
                }

                FormPart = e.Part;
                Booklet = e.Booklet;
                Answers = e.Marks.ToList();
                DialogResult = DialogResult.OK;
            });
        }
    }
}
