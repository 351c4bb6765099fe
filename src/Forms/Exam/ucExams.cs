/*
 * Lists the exams in a grid and runs the commands on them. The grid is filled from ExamService on
 * Load and filled again after the new, edit and delete commands. Edit, delete and coefficients act
 * on the exam in the grid's current row and warn when there is none. Each handler catches its own
 * exceptions and shows them with MB.Error, so a failing command leaves the page usable. The scan
 * buttons only open a scanning window and pass no exam to it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Scan;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.Exam
{
    /// <summary>
    /// The Sınavlar page: the exams of the school and the shared exams, with their answer keys
    /// and coefficients.
    /// </summary>
    public partial class ucExams : UserControl
    {
        public ucExams()
        {
            InitializeComponent();
            // Without this, binding would add a column for every public property next to the four
            // designer columns.
            dgvExams.AutoGenerateColumns = false;
            // Scanning is open only to a licence that allows it.
            btnCameraScan.Enabled = btnFileScan.Enabled = Context.CanScan;
        }

        /// <summary>
        /// Null when no row is current or the row is not bound to an ExamModel.
        /// </summary>
        private ExamModel SelectedExam => dgvExams.CurrentRow?.DataBoundItem as ExamModel;

        private void ucExams_Load(object sender, EventArgs e)
        {
            try
            {
                Bind();
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void Bind()
        {
            dgvExams.DataSource = Singleton<ExamService>.Instance.GetList();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frm = new frmNewExam())
                {
                    frm.Initialize();
                    frm.ShowDialog();
                }

                // Rebinds however the dialog was closed, so a cancelled dialog also reloads the
                // list.
                Bind();
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            var exam = SelectedExam;
            if (exam == null)
            {
                MB.Warn("ChooseExam");
                return;
            }

            try
            {
                using (var frm = new frmNewExam(exam))
                {
                    frm.Initialize();
                    frm.ShowDialog();
                }

                Bind();
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var exam = SelectedExam;
            if (exam == null)
            {
                MB.Warn("ChooseExam");
                return;
            }

            if (MB.Question("ExamDeleteConfirmation") != DialogResult.Yes)
                return;

            try
            {
                Result result = null;
                // The service result is captured in the closure and shown afterwards, and the list
                // is reloaded whether or not the result reports success.
                SplashScreen.Show(() => result = Singleton<ExamService>.Instance.Delete(exam.Id, exam.Shared));
                MB.Show(result);
                Bind();
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void btnCoefficients_Click(object sender, EventArgs e)
        {
            var exam = SelectedExam;
            if (exam == null)
            {
                MB.Warn("ChooseExam");
                return;
            }

            try
            {
                // Only the exam types that have scores keep score formulas with their keys.
                if (Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(exam.Id).First().ScoreFormulas == null)
                {
                    MB.Warn("ExamHasNoScoreFormulas");
                    return;
                }

                using (var frm = new frmExamCoef(exam))
                {
                    frm.LoadScoreFormulas();
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void btnCameraScan_Click(object sender, EventArgs e)
        {
            Scan(() => new frmCameraScan());
        }

        private void btnFileScan_Click(object sender, EventArgs e)
        {
            Scan(() => new frmFileScan());
        }

        /// <summary>
        /// Taking a factory lets the catch also cover errors thrown while the window is built, and
        /// each click gets a new window that is disposed when it closes.
        /// </summary>
        private static void Scan(Func<Form> create)
        {
            try
            {
                using (var frm = create())
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }
    }
}
