/*
 * Shows an exam's score formulas in an editable grid and writes the edits back to every answer key
 * of the exam. LoadScoreFormulas must be called before the form loads, because the Load handler
 * builds columns from the list it fills and binds that list as a table. After binding, each row's
 * lesson cells are filled from its formula, and lessons that formula lacks are greyed out and
 * locked. Saving rebuilds the formulas from the grid, gives one shared list to all answer keys,
 * and sends an edit command to the exam service.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PelroNia.Optic.Form;
using PelroNia.Optic.Score;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.Exam
{
    public partial class frmExamCoef : Form
    {
        private readonly ExamModel _exam;
        private List<AnswerKeyOpticalForm> _answerKeyForms;
        private EditExamCommand _editExamCommand;
        private List<ScoreFormula> _formulaList;

        /// <summary>
        /// Set by Save and read right after SplashScreen.Show returns, to report the outcome.
        /// </summary>
        private Infrastructure.Result _result;

        public frmExamCoef(ExamModel exam)
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());
            // Columns are built by DrawGrid, so the grid must not add its own columns from the
            // bound table.
            dgvCoefficient.AutoGenerateColumns = false;
            dgvCoefficient.DataBindingComplete += dgvCoefficient_DataBindingComplete;
            dgvCoefficient.EditingControlShowing += dgvCoefficient_EditingControlShowing;
            _exam = exam;
            lblExam.Text += $" {exam.Name}( {exam.ExamTypeName} )";
        }

        public void LoadScoreFormulas()
        {
            _answerKeyForms = Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(_exam.Id);
            // Only the first answer key's formulas are shown. First throws if the exam has no
            // answer keys.
            _formulaList = _answerKeyForms.ToList().First().ScoreFormulas.ToList();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A new list, since a failed save has already given _formulaList to the answer keys,
                // and the lookups below still read the first answer key's own list.
                _formulaList = new List<ScoreFormula>();
                foreach (DataGridViewRow row in dgvCoefficient.Rows)
                {
                    var scoreName = row.Cells["ScoreName"].Value as string;
                    // Each row is matched to its formula by name, so the formula's grade is kept
                    // even though the grid does not show it.
                    var formula = _answerKeyForms.ToList().First().ScoreFormulas.First(f => f.ScoreName == scoreName);
                    var coefs = new List<LessonCoefficient>();
                    // Skips column 0 (score name) and the last column (base point), leaving only
                    // the lesson columns DrawGrid added.
                    for (var i = 1; i < row.Cells.Count - 1; i++)
                    {
                        // Read-only lesson cells are the ones BindCoefficientsToRow locked because
                        // the formula has no such lesson, so they add no coefficient.
                        if (!row.Cells[i].ReadOnly)
                        {
                            var lesson = formula
                                .Coefficients.First(c => c.Lesson == row.Cells[i].OwningColumn.DataPropertyName)
                                .Lesson;
                            // Convert.ToSingle parses strings with the current culture, the same
                            // culture whose decimal separator CoefColumn_KeyPress allows. An empty
                            // or unparsable cell throws and is caught below.
                            var coef = Convert.ToSingle(row.Cells[i].Value);

                            coefs.Add(new LessonCoefficient(lesson, coef));
                        }
                    }

                    _formulaList.Add(new ScoreFormula(Convert.ToSingle(row.Cells["BasePoint"].Value), formula.ScoreName,
                        formula.Grade));
                    _formulaList.Last().Coefficients = coefs;
                }

                // Every answer key gets the same list instance, not a copy.
                foreach (var answerKeyForm in _answerKeyForms)
                {
                    answerKeyForm.ScoreFormulas = _formulaList;
                }

                _editExamCommand = new EditExamCommand(_exam, _answerKeyForms);
                SplashScreen.Show(Save);

                // The form closes only when the save path does not throw. On an exception it stays
                // open with the grid unchanged.
                MB.Show(_result);
                Close();
            }
            catch (Exception exception)
            {
                Log.Error(exception, "Exam Coefficient");
                MB.Error(exception);
            }
        }

        private void Save()
        {
            _result = Singleton<ExamService>.Instance.Edit(_editExamCommand);
        }

        private void DrawGrid()
        {
            // A lesson becomes a column if any formula uses it. Formulas without that lesson get a
            // locked cell in it.
            var lessons = _formulaList.SelectMany(s => s.Coefficients)
                .Select(c => c.Lesson)
                .Distinct();

            // Clearing first lets the grid be rebuilt without duplicating columns.
            dgvCoefficient.Columns.Clear();
            var firstColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ScoreName",
                HeaderText = string.Empty,
                Name = "ScoreName",
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };

            dgvCoefficient.Columns.Add(firstColumn);

            foreach (var lesson in lessons)
            {
                var textBoxColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = lesson,
                    HeaderText = lesson,
                    Name = lesson,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                dgvCoefficient.Columns.Add(textBoxColumn);
            }

            // Always the last column, which the index loops in BindCoefficientsToRow and
            // btnSave_Click rely on.
            var lastColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "BasePoint",
                HeaderText = "Taban Puan",
                Name = "BasePoint",
                SortMode = DataGridViewColumnSortMode.NotSortable
            };

            dgvCoefficient.Columns.Add(lastColumn);
            dgvCoefficient.Columns["ScoreName"].DefaultCellStyle.BackColor = Color.LightGray;
        }

        private void frmExamCoef_Load(object sender, EventArgs e)
        {
            DrawGrid();
            dgvCoefficient.DataSource = _formulaList.ToList().ToDataTable();
        }

        private void BindCoefficientsToRow(int rowIndex)
        {
            var row = dgvCoefficient.Rows[rowIndex];

            // For example, with lessons A and B the cells are ScoreName, A, B, BasePoint, so i
            // runs over 1 and 2.
            for (var i = 1; i < row.Cells.Count - 1; i++)
            {
                // Row index maps to _formulaList position because the table was built from this
                // list in the same order, and the columns are not sortable.
                var formula = _formulaList.ElementAt(row.Index);

                var cell = row.Cells[i];
                cell.Value = formula.Coefficients.FirstOrDefault(c => c.Lesson == cell.OwningColumn.DataPropertyName)
                    ?.Coefficient;

                // No matching coefficient means this formula does not use the lesson, so the cell
                // is locked.
                if (cell.Value == null)
                {
                    cell.Style.BackColor = Color.DimGray;
                    cell.ReadOnly = true;
                }
            }

            // The base-point cell is set editable explicitly, as it is outside the loop above.
            row.Cells[row.Cells.Count - 1].ReadOnly = false;
        }

        private void dgvCoefficient_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (var i = 0; i < dgvCoefficient.RowCount; i++)
            {
                BindCoefficientsToRow(i);
            }
        }

        /// <summary>
        /// Allows control keys, digits and one decimal separator. With ',' as separator, typing
        /// "1,5" passes and a second ',' is rejected.
        /// </summary>
        private void CoefColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the first character of the separator is checked.
            var commaSeperator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            if (!char.IsControl(e.KeyChar)
                && !(char.IsDigit(e.KeyChar) | e.KeyChar == commaSeperator))
            {
                e.Handled = true;
            }

            if (e.KeyChar == commaSeperator
                && (sender as TextBox).Text.IndexOf(commaSeperator) > -1)
            {
                e.Handled = true;
            }
        }

        private void dgvCoefficient_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control across cells, so the handler is removed first to
            // avoid attaching it more than once.
            e.Control.KeyPress -= CoefColumn_KeyPress;

            // Column 0 is the read-only score name. All other columns, base point included, get
            // the numeric filter.
            if (dgvCoefficient.CurrentCell.ColumnIndex != 0)
            {
                if (e.Control is TextBox textBox)
                {
                    textBox.KeyPress += CoefColumn_KeyPress;
                }
            }
        }
    }
}
