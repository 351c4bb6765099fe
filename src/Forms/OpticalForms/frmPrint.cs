/*
 * Prints optical answer sheets for the chosen form definitions, either blank in a typed quantity
 * or filled with each student's number, name and class, to a printer or into PDF files. The
 * constructor queries the definitions whose names were passed in, adapts the layout when an SRC
 * definition is present, binds classes and definitions, checks every definition and creates one
 * iTextSharp Document per definition. Load fills the printer list and makes sure each definition's
 * form file is on disk, downloading them one at a time behind a modal progress screen. Print
 * validates with FormHasError, builds the student list, then runs an OpticalFormPrinter for each
 * checked definition. In PDF mode each generated image arrives through ImageGenerated and is added
 * as a full A4 page to the document at _index, which is written to the output folder and opened
 * when done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.OpticalForms
{
    public partial class frmPrint : Form
    {
        /// <summary>
        /// Relative path, so Directory.Exists and CreateDirectory resolve it against the current
        /// directory, the same base btnPrint_Click combines it with.
        /// </summary>
        private const string OutputDir = "output";

        /// <summary>
        /// Deferred LINQ query: each enumeration (Any, ToList, All, foreach) runs it again and
        /// calls GetList anew.
        /// </summary>
        private readonly IEnumerable<OpticalFormDefinition> _formDefs;

        /// <summary>
        /// One Document per cbForms item, added in the constructor; entry i serves the i-th checked
        /// definition, which stays in range because checked items never outnumber items.
        /// </summary>
        private readonly List<Document> _documents;

        private readonly ProgressSceen _progressSceen;

        /// <summary>
        /// Holds only the most recent writer, and that is the one Dispose releases.
        /// </summary>
        private PdfWriter _pdfWriter;

        /// <summary>
        /// Position in cbForms.CheckedItems of the definition being printed; it is a field rather
        /// than a loop local because Printer_ImageGenerated, raised during PrintFilled or
        /// PrintEmpty, needs it to pick the document.
        /// </summary>
        private int _index;

        public frmPrint(
            List<ClassroomModel> classList,
            IEnumerable<string> formNames)
        {
            InitializeComponent();

            Icon = Icon.FromHandle(Resources.icon.GetHicon());

            _progressSceen = new ProgressSceen();

            _documents = new List<Document>();

            _formDefs = Singleton<OpticalFormTypeService>.Instance
                .GetList().SelectMany(f => f.OpticalFormDefinitions)
                .Where(f => formNames.Contains(f.Name));

            // Course and title fields are shown only when an SRC definition is among the forms;
            // otherwise they stay hidden, the bottom row moves up to y=302 and the form shrinks to
            // 400 high to close the gap.
            if (_formDefs.Any(f => f.Name == "SRC"))
            {
                lblCourseName.Visible = true;
                txtCourse.Visible = true;
                lblTitle1.Visible = true;
                lblTitle2.Visible = true;
                txtTitle1.Visible = true;
                txtTitle2.Visible = true;
            }
            else
            {
                lblStudentCount.Location =
                    new System.Drawing.Point(lblStudentCount.Location.X, 302);
                txtStudentCount.Location =
                    new System.Drawing.Point(txtStudentCount.Location.X, 302);
                btnPrint.Location = new System.Drawing.Point(btnPrint.Location.X, 302);
                btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, 302);

                this.Size = new Size(this.Width, 400);
            }
                

            cmbClassName.DataSource = classList;
            cmbClassName.DisplayMember = "FullName";
            cmbClassName.ValueMember = "Id";

            cbForms.DataSource = _formDefs.ToList();
            cbForms.DisplayMember = "Description";
            cbForms.ValueMember = "Id";

            // Every definition starts checked, and the document list grows to match the item
            // count.
            for (int i = 0; i < cbForms.Items.Count; i++)
            {
                _documents.Add(new Document());

                cbForms.SetItemChecked(i, true);
            }
            

            // With a single definition there is nothing to choose, so the list is locked with that
            // one checked.
            cbForms.Enabled = cbForms.Items.Count > 1;
        }

        /// <summary>
        /// Returns true when printing must not go ahead. An empty form selection returns at once;
        /// the other checks all run so every problem is shown and its field tinted with the Info
        /// colour before returning.
        /// </summary>
        public bool FormHasError()
        {
            bool error = false;

            List<Services.Student.StudentModel> students = null;

            if (cbForms.CheckedIndices.Count == 0)
            {
                MessageBox.Show("Lutfen yazdirilacak en az bir form seciniz");
                return true;
            }

            if (chFilled.Checked)
            {
                if (cmbClassName.SelectedItem == null)
                {
                    MessageBox.Show("Sınıf alanı boş geçilemez.", "UYARI",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbClassName.BackColor = System.Drawing.SystemColors.Info;
                    error = true;
                }
                else
                {
                    var selected = cmbClassName.SelectedItem as ClassroomModel;

                    // A class with an empty Name matches every section of its grade; ToList gives
                    // a non-null list even when no student matches.
                    students =
                        Singleton<Services.Student.StudentService>.Instance.GetList()
                            .Where(
                                s =>
                                    s.ClassroomGrade == selected.Grade
                                    && (string.IsNullOrEmpty(selected?.Name)
                                        || s.ClassroomName
                                        == selected.Name)).ToList();
                }
            }

            if (txtExamName.Text.Length == 0)
            {
                txtExamName.Text = string.Empty;
            }
            if (cmbClassName.SelectedIndex == -1 && chFilled.Checked)
            {
                MessageBox.Show("Sınıf alanı boş geçilemez.", "UYARI",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbClassName.BackColor = System.Drawing.SystemColors.Info;
                error = true;
            }
            if (comboBox1.SelectedIndex == -1)
            {
                MessageBox.Show("Yazıcı alanı boş geçilemez.", "UYARI",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                comboBox1.BackColor = System.Drawing.SystemColors.Info;
                error = true;
            }
            // The count is needed only for blank sheets, so it is checked only when chFilled is
            // off.
            if (!chFilled.Checked && !int.TryParse(txtStudentCount.Text, out _))
            {
                MessageBox.Show("Öğrenci sayısı alanına bir sayı giriniz.", "UYARI",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStudentCount.BackColor = System.Drawing.SystemColors.Info;
                error = true;
            }
            if (students == null && chFilled.Checked)
            {
                MessageBox.Show("Seçilen sınıfta öğrenci yoktur. Lütfen öğrencisi olan bir sınıf seçiniz.", "UYARI",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbClassName.BackColor = SystemColors.Info;
                error = true;
            }

            return error;
        }

        /// <summary>
        /// Switches between the two print modes: filled sheets need a class, blank sheets need a
        /// count.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (chFilled.Checked)
            {
                cmbClassName.Enabled = true;
                lblClass.Enabled = true;
                lblStudentCount.Enabled = false;
                txtStudentCount.Enabled = false;
            }
            else
            {
                cmbClassName.Enabled = false;
                lblClass.Enabled = false;
                lblStudentCount.Enabled = true;
                txtStudentCount.Enabled = true;
            }
        }

        private void frmPrint_Load(object sender, EventArgs e)
        {
            // Exam names are capped at 20 characters; the class controls start disabled to match
            // chFilled starting unchecked.
            txtExamName.MaxLength = 20;
            cmbClassName.Enabled = false;
            lblClass.Enabled = false;
            // The default printer is listed first and skipped in the installed list, so index 0,
            // selected below, is the default when one is set.
            PrinterSettings settings = new PrinterSettings();
            if (settings.PrinterName != null && settings.PrinterName != string.Empty)
            {
                comboBox1.Items.Add(settings.PrinterName);
            }
            foreach (String name in PrinterSettings.InstalledPrinters)
            {
                if (settings.PrinterName != name)
                {
                    comboBox1.Items.Add(name);
                }
            }
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }

            // EnsureFileExists is handed to SplashScreen.Show to fetch missing form files.
            SplashScreen.Show(EnsureFileExists);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds the PDF name from the position among checked items plus one. With no class
        /// selected the definition name is used, so SRC at position 1 gives SRC_2.pdf; otherwise
        /// the class FullName made path-friendly is used. Unchecking chFilled only disables
        /// cmbClassName, so a class still selected there names the file for blank sheets too.
        /// </summary>
        private string GetFileName(int index)
        {
            var selectedClass = cmbClassName.SelectedItem as ClassroomModel;

            if (selectedClass == null)
            {
                return string.Format("{0}_{1}.pdf",
                    ((OpticalFormDefinition)cbForms.CheckedItems[index]).Name,
                    index + 1);
            }

            return string.Format(
                    "{0}_{1}.pdf",
                    selectedClass.FullName.ToPathFriendly(),
                    index + 1);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (FormHasError())
            {
                return;
            }

            var formDef = cbForms.Items[_index] as OpticalFormDefinition;

            // The student list is built once from the selected class and reused for every checked
            // definition.
            var formInfoList = GetFormInfoList(formDef);

            // The class passed validation but no students matched it.
            if (chFilled.Checked && !formInfoList.Any())
            {
                MB.Warn("NoStudentsForPrintingForms");
                return;
            }

            for (_index = 0; _index < cbForms.CheckedIndices.Count; _index++)
            {
                formDef = cbForms.CheckedItems[_index] as OpticalFormDefinition;

                // The printer name is read even in PDF mode, which is why FormHasError still
                // requires a selection.
                var printer = new OpticalFormPrinter(comboBox1.SelectedItem.ToString(), cbPdf.Checked, formDef);

                printer.ImageGenerated += Printer_ImageGenerated;

                InitializeOutputDir();

                // Files go to output under the current directory; FileMode.Create overwrites an
                // existing file of the same name.
                var path = Path.Combine(Environment.CurrentDirectory,
                            Path.Combine(OutputDir, GetFileName(_index)));

                if (cbPdf.Checked)
                {
                    _pdfWriter = PdfWriter.GetInstance(_documents[_index],
                        new FileStream(path, FileMode.Create));

                    // PRINTSCALING NONE asks PDF viewers to print at actual size, so the A4 page
                    // image keeps its dimensions.
                    _pdfWriter.AddViewerPreference(PdfName.PRINTSCALING,
                        PdfName.NONE);

                    _documents[_index].Open();
                }

                if (chFilled.Checked)
                {
                    printer.PrintFilled(formInfoList);
                }
                else
                {
                    // Blank sheets are printed in the quantity typed here, which FormHasError has
                    // checked to be a whole number.
                    printer.PrintEmpty(int.Parse(txtStudentCount.Text));
                }

                if (cbPdf.Checked)
                {
                    // Closing the document completes the PDF before it is opened.
                    _documents[_index].Close();

                    PdfOpener.Open(path);
                }
            }
        }

        private void InitializeOutputDir()
        {
            if (!Directory.Exists(OutputDir))
            {
                Directory.CreateDirectory(OutputDir);
            }
        }

        /// <summary>
        /// Each image the printer produces becomes a new page of the document for the current
        /// _index.
        /// </summary>
        private void Printer_ImageGenerated(object sender, ImageGeneratedEventArgs e)
        {
            _documents[_index].NewPage();

            var image = iTextSharp.text.Image.GetInstance(e.Image,
                ImageFormat.Jpeg);

            // Placed at the bottom-left corner and stretched to A4 width and height, the image
            // fills the page whatever its own proportions.
            image.SetAbsolutePosition(0, 0);
            image.ScaleAbsolute(PageSize.A4.Width, PageSize.A4.Height);

            _documents[_index].Add(image);
        }

        private List<OpticalFormPrintInfo> GetFormInfoList(
            OpticalFormDefinition formDef)
        {
            var formInfoList = new List<OpticalFormPrintInfo>();

            var selectedClass = cmbClassName.SelectedItem as ClassroomModel;

            // A student matches when its grade equals the selected class's grade and the class has
            // an empty name, the name Tüm Şubeler, or the student's own classroom name.
            var students = Singleton<Services.Student.StudentService>.Instance
                .GetList().Where(s => s.ClassroomGrade == selectedClass?.Grade
                && (string.IsNullOrEmpty(selectedClass?.Name)
                || selectedClass?.Name == "Tüm Şubeler"
                || s.ClassroomName == selectedClass?.Name));

            foreach (var student in students)
            {

                // One entry per matching student; the number is left-padded to four digits, so 7
                // becomes 0007 while 12345 stays as is, and the typed texts are trimmed.
                formInfoList.Add(new OpticalFormPrintInfo
                {
                    Class = student.Classroom,
                    ExamName = txtExamName.Text.Trim(),
                    Name = student.FirstName,
                    Surname = student.LastName,
                    StudentNo = student.StudentNumber.ToString().PadLeft(4, '0'),
                    CourseName = txtCourse.Text.Trim(),
                    Title1 = txtTitle1.Text.Trim(),
                    Title2 = txtTitle2.Text.Trim(),
                    CitizenshipIdentity = student.CitizenshipIdentity
                    
                });
            }

            return formInfoList;
        }

        /// <summary>
        /// Returns at once when every definition's file exists and is non-empty; otherwise it
        /// downloads all of them again.
        /// </summary>
        private void EnsureFileExists()
        {
            if (_formDefs.All(
                f => File.Exists(f.Path) && new FileInfo(f.Path).Length > 0))
            {
                return;
            }

            foreach (var formDef in _formDefs)
            {
                // The folder is created first because DownloadFileAsync writes straight to
                // formDef.Path.
                Directory.CreateDirectory(Path.GetDirectoryName(formDef.Path));

                using (var webClient = new WebClient())
                {
                    _progressSceen.Reset();

                    webClient.DownloadFileCompleted += _webClient_DownloadFileCompleted;

                    webClient.DownloadProgressChanged += WebClientOnDownloadProgressChanged;

                    // The URL is the web API base plus the path with backslashes turned to
                    // slashes, so forms\a.jpg is fetched from the base followed by /forms/a.jpg.
                    webClient.DownloadFileAsync(new Uri($"{Env.Current.WebApiUrl}/"
                        + $"{formDef.Path.Replace("\\", "/")}"), formDef.Path, formDef.Path);

                    // ShowDialog blocks until the completed handler closes the progress screen, so
                    // downloads run one at a time and the WebClient is not disposed mid-transfer.
                    _progressSceen.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Forwards each progress event to the progress screen's UpdateStatus through
        /// InvokeIfRequired.
        /// </summary>
        private void WebClientOnDownloadProgressChanged(object sender,
            DownloadProgressChangedEventArgs e)
        {
            _progressSceen.InvokeIfRequired(c => c.UpdateStatus(e));
        }

        private void _webClient_DownloadFileCompleted(object sender,
            AsyncCompletedEventArgs e)
        {
            // Closing the screen ends the ShowDialog in EnsureFileExists and lets the next
            // download start, even when this one failed.
            _progressSceen.InvokeIfRequired(c => c.Close());

            // A failed download is reported, as the form picture it was to write is missing.
            if (e.Error != null)
            {
                MB.Error(e.Error);
            }
        }

        private void cbPdf_CheckedChanged(object sender, EventArgs e)
        {
            // PDF output needs no printer choice, so the printer list is disabled while PDF is
            // checked.
            comboBox1.Enabled = !cbPdf.Checked;
        }

        /// <summary>
        /// Releases the designer components, the last PdfWriter if one was created, and every
        /// Document in the list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                _pdfWriter?.Dispose();

                foreach (var document in _documents)
                {
                    document.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
