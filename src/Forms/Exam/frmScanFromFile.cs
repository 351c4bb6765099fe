/*
 * Reads one answer-key sheet from a file the user chooses. The constructor sets up an
 * OpticalMarkReader on the form's picture box with the form type's configuration and listens to
 * its FormRead event. The browse and read buttons pass the path to Read, and results arrive only
 * through FormRead. That handler either leaves a status message or stores the part, booklet and
 * marks and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.Omr;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.Exam
{
    /// <summary>
    /// Reads an answer key from a scanned sheet's file; after OK the caller takes the part, booklet
    /// and answers read.
    /// </summary>
    public partial class frmScanFromFile : Form
    {
        private readonly ExamBookletType _bookletType;
        private readonly OpticalMarkReader _opticalMarkReader;

        public frmScanFromFile(OpticalFormTypeModel formType, ExamBookletType bookletType)
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());

            _bookletType = bookletType;
            // Created after InitializeComponent, because it is given pbScannedImage.
            _opticalMarkReader = new OpticalMarkReader(null, pbScannedImage);
            // The configuration is loaded before either button can start a Read.
            _opticalMarkReader.LoadConfiguration(formType.Configuration);
            _opticalMarkReader.FormRead += OpticalMarkReaderOnFormRead;
        }

        public int FormPart { get; private set; }

        public char Booklet { get; private set; }

        public IEnumerable<char> Answers { get; private set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Okuma dosyaları (*.txt)|*.txt|Tüm dosyalar (*.*)|*.*" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = dialog.FileName;
                    // Picking a file reads it at once through the same handler.
                    btnRead_Click(sender, e);
                }
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                _opticalMarkReader.Read(txtFile.Text);
            }
            catch (Exception exception)
            {
                // Any failure is shown, and the dialog stays open for another file.
                MB.Error(exception);
            }
        }

        private void OpticalMarkReaderOnFormRead(object sender, FormReadEventArgs e)
        {
            // With several booklets only a sheet marked with one of them says whose key it is.
            if (_bookletType.Id != ExamBookletType.Single.Id && !ExamBookletType.GetBooklets(_bookletType).Contains(e.Booklet.ToString()))
            {
                // For example, with a type whose booklets are A and B, a sheet read as C is
                // rejected here; with the Single type any booklet passes.
                lblStatus.Text = "Kitapçık türü işaretlenmemiş. Kitapçığı işaretli bir form okutunuz.";
                return;
            }

            FormPart = e.Part;
            Booklet = e.Booklet;
            Answers = e.Marks.ToList();
            DialogResult = DialogResult.OK;
        }
    }
}
