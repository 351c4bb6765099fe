/*
 * Edits score formula coefficients grouped by formula type: loading builds one button per type,
 * and each button fills the grid with that type's formulas. DrawGrid must build the columns before
 * DataSource is set, because DataBindingComplete then calls BindCoefficientsToRow to copy each
 * formula's coefficients into the lesson columns. _formulaList is shared state, and its order must
 * match the grid rows. Saving reads the grid back into a BulkEditScoreFormulaCommand, and reset
 * deletes through the service, rebuilds the buttons and shows the first type.
 */
namespace PelroNia.WinClient.Forms.Coefficients
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Infrastructure;
    using Services;
    using Services.Score;

    public partial class UcHSCoefficient : UserControl
    {
        private BulkEditScoreFormulaCommand _command;
        private List<ScoreFormulaModel> _formulaList;
        private Result _result;

        public UcHSCoefficient()
        {
            InitializeComponent();

            dgvCoefficient.AutoGenerateColumns = false;
        }

        private void UcHSCoefficient_Load(object sender, EventArgs e)
        {
            try
            {
                SplashScreen.Show(List);
                // Selects the first category button; if no categories exist, Controls[0] throws
                // and the catch reports it.
                ButtonOnClick(gbButtons.Controls[0], null);
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void List()
        {
            // Reduces every formula to distinct (type name, type id) pairs, one per category
            // button.
            var categories = Singleton<ScoreFormulaService>.Instance.GetList()
                .Select(s => new {s.FormulaType, s.FormulaTypeId})
                .Distinct()
                .ToList();
            
            // Control changes go through InvokeIfRequired because List runs through
            // SplashScreen.Show.
            gbButtons.InvokeIfRequired(c =>
            {
                // Clear does not dispose the removed buttons, nor the fonts they were given.
                var oldButtons = c.Controls.Cast<Control>().ToList();
                c.Controls.Clear();
                oldButtons.ForEach(b => { b.Dispose(); b.Font.Dispose(); });
            });

            // Buttons are 250 wide with a 50 gap, so they start at x = 15, 315, 615 and so on.
            var x = 15;
            foreach (var category in categories)
            {
                var action = new Button
                {
                    Text = category.FormulaType, 
                    Name = category.FormulaTypeId.ToString(), 
                    Size = new Size(250, 28), 
                    Location = new Point(x, 10),
                    Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold)
                };
                action.Click += ButtonOnClick;
                x += action.Size.Width + 50;
                gbButtons.InvokeIfRequired(g => { g.Controls.Add(action); });
            }
        }

        private void ButtonOnClick(object sender, EventArgs e)
        {
            // Keeps only the formulas of the clicked button's type, sorted by ScoreName; this
            // order is the row order BindCoefficientsToRow relies on.
            _formulaList = Singleton<ScoreFormulaService>.Instance.GetList()
                .Where(s => s.FormulaTypeId == Convert.ToInt32((sender as Button).Name))
                .OrderBy(s => s.ScoreName)
                .ToList();

            DrawGrid();
            dgvCoefficient.DataSource = _formulaList;

            // Re-enables every button and then disables the clicked one, marking the category
            // currently shown.
            foreach (Button btn in gbButtons.Controls)
            {
                btn.Enabled = true;
            }

            (sender as Button).Enabled = false;
        }

        private void Save()
        {
            // Runs via SplashScreen.Show, which takes no return value, so the result is stored in
            // _result for btnSave_Click to show.
            _result = Singleton<ScoreFormulaService>.Instance.Edit(_command);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                _command = new BulkEditScoreFormulaCommand();

                foreach (DataGridViewRow row in dgvCoefficient.Rows)
                {
                    var formula = row.DataBoundItem as ScoreFormulaModel;
                    var dictionary = new Dictionary<int, float>();

                    // Index 0 is ScoreName and the last index is BasePoint, so only lesson columns
                    // are read; read-only cells are lessons the formula has no coefficient for.
                    for (var i = 1; i < row.Cells.Count - 1; i++)
                    {
                        if (!row.Cells[i].ReadOnly)
                        {
                            // The column's DataPropertyName is the lesson name, which is matched
                            // back to the formula's coefficient to get its id.
                            var lessonCoefficientId =
                                formula.Coefficients.First(c => c.Lesson == row.Cells[i].OwningColumn.DataPropertyName)
                                    .LessonCoefficientId;
                            var coefficient = Convert.ToSingle(row.Cells[i].Value);
                            dictionary.Add(lessonCoefficientId, coefficient);
                        }
                    }

                    _command.Commands.Add(new EditScoreFormulaCommand
                    {
                        ScoreFormulaId = formula.Id,
                        BasePoint = Convert.ToSingle(row.Cells["BasePoint"].Value),
                        Coefficients = dictionary
                    });
                }

                SplashScreen.Show(Save);
                MB.Show(_result);
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void DrawGrid()
        {
            // One column per distinct lesson across all formulas of this type, so a formula may
            // lack some of them.
            var columns = _formulaList
                .SelectMany(s => s.Coefficients)
                .Select(c => c.Lesson)
                .Distinct();

            dgvCoefficient.Columns.Clear();
            dgvCoefficient.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ScoreName",
                HeaderText = string.Empty,
                Name = "ScoreName",
                ReadOnly = true
            });
            foreach (var column in columns)
            {
                dgvCoefficient.Columns.Add(new DataGridViewTextBoxColumn
                {
                    DataPropertyName = column,
                    HeaderText = column,
                    Name = column
                });
            }

            // BasePoint must stay last, and ScoreName first, because the loops over cells skip
            // exactly the first and last index.
            dgvCoefficient.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "BasePoint",
                HeaderText = "Taban Puan",
                Name = "BasePoint"
            });

            dgvCoefficient.Columns["ScoreName"].DefaultCellStyle.BackColor = Color.LightGray;
        }

        private void BindCoefficientsToRow(int rowIndex)
        {
            var row = dgvCoefficient.Rows[rowIndex];

            for (var i = 1; i < row.Cells.Count - 1; i++)
            {
                // The grid is bound directly to _formulaList, so the row index picks the matching
                // formula.
                var formula = _formulaList.ElementAt(row.Index);
                var cell = row.Cells[i];
                // A lesson the formula lacks gives null, which greys out the cell and locks it so
                // the user cannot enter a coefficient there.
                cell.Value = formula.Coefficients
                    .FirstOrDefault(c => c.Lesson == cell.OwningColumn.DataPropertyName)?
                    .Coefficient;

                if (cell.Value == null)
                {
                    cell.Style.BackColor = Color.DimGray;
                    cell.ReadOnly = true;
                }
            }
        }

        private void dgvCoefficient_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (var i = 0; i < dgvCoefficient.RowCount; i++)
            {
                BindCoefficientsToRow(i);
            }
        }

        private void CoefColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the first character of the culture's decimal separator, for example ',' in
            // Turkish or '.' in English.
            var separator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            // Allows control keys, digits and the separator, and drops every other key.
            if (!char.IsControl(e.KeyChar) && !(char.IsDigit(e.KeyChar) | (e.KeyChar == separator)))
            {
                e.Handled = true;
            }

            // Rejects a second separator, so for text 1,5 a further ',' is dropped.
            if (e.KeyChar == separator && (sender as TextBox).Text.IndexOf(separator) > -1)
            {
                e.Handled = true;
            }
        }

        private void dgvCoefficient_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control can be reused across cells, so the handler is removed first to
            // avoid attaching it twice.
            e.Control.KeyPress -= CoefColumn_KeyPress;
            // Column 0 is the read-only ScoreName; lesson and BasePoint cells get the numeric key
            // filter.
            if (dgvCoefficient.CurrentCell.ColumnIndex != 0)
            {
                if (e.Control is TextBox txt)
                {
                    txt.KeyPress += CoefColumn_KeyPress;
                }
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (MB.Question("BackToDefaultDefaultScoreFormulaConfirmation") == DialogResult.Yes)
            {
                SplashScreen.Show(Delete);
                // List has rebuilt the buttons, so the first category is shown again with the
                // reset values.
                ButtonOnClick(gbButtons.Controls[0], null);
            }
        }

        private void Delete()
        {
            Singleton<ScoreFormulaService>.Instance.Delete();
            List();
        }
    }
}
