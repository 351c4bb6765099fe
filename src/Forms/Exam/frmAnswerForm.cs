/*
 * Edits the answer key of one lesson section in a grid with one row per question: a checkbox per
 * valid option, a subject combo, optional question-number columns for the other booklets, and a
 * cancel-action combo. The answer letters are mirrored in one text box, where character i is the
 * answer of grid row i. Grid clicks rewrite that character, and text edits re-tick the checkboxes.
 * Changing the question count rebuilds the grid from a fresh DataTable, and Load then fills in the
 * section's saved answers. Save builds a new section from every row, rejects a blank answer that
 * has no cancel action, and only then hands the section to the booklet button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Serilog;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.Lesson;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.Exam
{
    public partial class frmAnswerForm : Form
    {
        /// <summary>
        /// Maps subject Id to FullName for the subjects offered in the combo. It is rebuilt on
        /// every grid render and read by Save to fill SubjectName.
        /// </summary>
        private Dictionary<int, string> _subjectDictionary;

        /// <summary>
        /// Both assignments to numQuestionCount.Value raise ValueChanged, so the grid is already
        /// built before Load runs.
        /// </summary>
        public frmAnswerForm(
            BookletButton button,
            AnswerFormFormat answerFormFormat,
            ExamBookletType examBookletType,
            OpticalFormTypeModel opticalFormType)
        {
            Button = button;
            AnswerFormFormat = answerFormFormat;
            ExamBookletType = examBookletType;
            OpticalFormType = opticalFormType;
            InitializeComponent();
            Icon = Icon.FromHandle(Properties.Resources.icon.GetHicon());

            lblLesson.Text += button.Section.LessonName;
            lblBooklet.Text += button.Booklet;
            // Maximum is set before Value because NumericUpDown rejects a Value above its Maximum.
            numQuestionCount.Maximum = button.Section.MaxQuestionCount;

            //if singlelesson check false then;
            //state in answerkeyform of  true option, questioncount is set maxquestioncount for first examination
            if (!opticalFormType.SingleLesson)
            {
                numQuestionCount.Value = button.Section.MaxQuestionCount;
            }
            if (button.Section.Answers.Count > 0)
            {
                numQuestionCount.Value = button.Section.Answers.Count;
            }
        }

        public BookletButton Button { get; }
        public AnswerFormFormat AnswerFormFormat { get; }
        public ExamBookletType ExamBookletType { get; }
        public OpticalFormTypeModel OpticalFormType { get; }

        /// <summary>
        /// Restores a previously saved section. Rows are addressed as QuestionNo - 1 because
        /// question numbers are 1-based and grid rows follow RowNumber order.
        /// </summary>
        private void frmAnswerForm_Load(object sender, EventArgs e)
        {
            RenderGrid();

            if (Button.Section?.Answers?.Any() == true)
            {
                numQuestionCount.Value = Button.Section.Answers.Count;
                // Setting the text raises TextChanged, which clips it to the question count and
                // ticks the matching checkboxes.
                txtAnswers.Text = string.Join(string.Empty, Button.Section.Answers.Select(a => a.Answer));
                txtAnswers_KeyUp(sender, null);

                foreach (AnswerKeyQuestionAnswer answer in Button.Section.Answers)
                {
                    // Booklet columns exist only for the question-number-match format, so the
                    // column is checked before writing. The subject column is always added, so
                    // that case needs no check.
                    if (answer.QuestionNoBookletB > 0 && dgvAnswerKey.Columns.Contains("QuestionNoBookletB"))
                    {
                        dgvAnswerKey["QuestionNoBookletB", answer.QuestionNo - 1].Value = answer.QuestionNoBookletB;
                    }

                    if (answer.QuestionNoBookletC > 0 && dgvAnswerKey.Columns.Contains("QuestionNoBookletC"))
                    {
                        dgvAnswerKey["QuestionNoBookletC", answer.QuestionNo - 1].Value = answer.QuestionNoBookletC;
                    }

                    if (answer.QuestionNoBookletD > 0 && dgvAnswerKey.Columns.Contains("QuestionNoBookletD"))
                    {
                        dgvAnswerKey["QuestionNoBookletD", answer.QuestionNo - 1].Value = answer.QuestionNoBookletD;
                    }

                    if (answer.SubjectId > 0)
                    {
                        dgvAnswerKey["SubjectId", answer.QuestionNo - 1].Value = answer.SubjectId;
                    }

                    // The cell stores the enum's integer value. Save casts the same integer back
                    // to the enum.
                    if (answer.QuestionAnswerCancelAction > PelroNia.Optic.Answer.QuestionAnswerCancelAction.None)
                    {
                        dgvAnswerKey["CancelAction", answer.QuestionNo - 1].Value
                            = (int)answer.QuestionAnswerCancelAction;
                    }
                }
            }
        }

        /// <summary>
        /// Columns are created by hand with AutoGenerateColumns off, and then the table is bound.
        /// Each grid column binds to the table column with the same name as its DataPropertyName.
        /// </summary>
        private void RenderGrid()
        {
            ClearGrid();
            AddRowNumberToGrid();
            AddFormOptionColumnsToGrid();
            AddSubjectColumn();
            AddBookletColumns();
            AddQuestionCancelColumn();

            SetDataSource();

            // Sorting is disabled so that row index always equals question position. The text box
            // mapping depends on that.
            foreach (DataGridViewColumn column in dgvAnswerKey.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Builds one row per question, with values in the same order as the columns: number, one
        /// false per option, subject 0, then one empty string per extra booklet. For example, with
        /// options A–E and GetBooklets yielding A, B and C, row 3 is [3, false×5, 0, "", ""].
        /// </summary>
        private void SetDataSource()
        {
            var table = new DataTable();
            table.Columns.Add("RowNumber", typeof(int));

            foreach (var formValidOption in OpticalFormType.ValidOptions)
            {
                table.Columns.Add(formValidOption, typeof(bool));
            }

            table.Columns.Add("SubjectId", typeof(int));

            var booklets = ExamBookletType.GetBooklets(ExamBookletType).ToList();

            if (AnswerFormFormat.QuestionNoMatch.Id == AnswerFormFormat.Id)
            {
                // The loop starts at 1, skipping the first booklet. Only the other booklets get a
                // column for their own question number.
                for (int i = 1; i < booklets.Count; i++)
                {
                    table.Columns.Add("QuestionNoBooklet" + booklets[i], typeof(string));
                }
            }

            for (var questionNumber = 1; questionNumber <= numQuestionCount.Value; questionNumber++)
            {
                var cells = new List<object>();
                cells.Add(questionNumber);

                foreach (var formValidOption in OpticalFormType.ValidOptions)
                {
                    cells.Add(false);
                }

                cells.Add(0);

                if (AnswerFormFormat.QuestionNoMatch.Id == AnswerFormFormat.Id)
                {
                    for (int i = 1; i < booklets.Count; i++)
                    {
                        cells.Add(string.Empty);
                    }
                }

                table.Rows.Add(cells.ToArray());
            }

            dgvAnswerKey.DataSource = table;
        }

        /// <summary>
        /// Adds the editable booklet columns. Their names match the DataTable columns and the names
        /// that Save and Load look up.
        /// </summary>
        private void AddBookletColumns()
        {
            if (AnswerFormFormat.QuestionNoMatch.Id == AnswerFormFormat.Id)
            {
                var booklets = ExamBookletType.GetBooklets(ExamBookletType).ToList();

                for (int i = 1; i < booklets.Count; i++)
                {
                    var column = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "QuestionNoBooklet" + booklets[i],
                        Name = "QuestionNoBooklet" + booklets[i],
                        HeaderText = booklets[i],
                        Width = 50,
                        ReadOnly = false,
                        FillWeight = 10
                    };

                    dgvAnswerKey.Columns.Add(column);
                }
            }
        }

        /// <summary>
        /// The cancel column shares the combo type of the subject column. Its values come from the
        /// Id members of the cancel-action list.
        /// </summary>
        private void AddQuestionCancelColumn()
        {
            var column = new PelroNia.WinClient.Controls.DataGridViewValueComboBoxColumn();
            column.DataPropertyName = "Id";
            column.Name = "CancelAction";
            column.HeaderText = "Soru İptal";
            column.DataSource = PelroNia.WinClient.Services.OpticalForm.QuestionAnswerCancelAction.All;
            column.ValueMember = "Id";
            column.DisplayMember = "Name";
            column.Width = 125;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvAnswerKey.Columns.Add(column);
        }

        /// <summary>
        /// Offers the subjects of every unit whose lesson matches by Id or by name. Duplicates by
        /// FullName are dropped and the list is sorted. The leading entry with Id 0 is the default
        /// every new row gets, and Save treats 0 as no subject.
        /// </summary>
        private void AddSubjectColumn()
        {
            var subjects = new List<SubjectModel> { new SubjectModel { Name = "Seçiniz", Id = 0 } };

            subjects.AddRange(Singleton<UnitService>.Instance.GetList()
                                .Where(u => u.LessonId == Button.Section.LessonId ||
                                            u.Lesson == Button.Section.LessonName)
                                .SelectMany(u => u.Subjects)
                                .DistinctBy(s => s.FullName)
                                .OrderBy(s => s.FullName)
                                .ToList()
            );

            // ToDictionary throws if two listed subjects share an Id.
            _subjectDictionary = subjects.ToDictionary(s => s.Id, s => s.FullName);

            var column = new PelroNia.WinClient.Controls.DataGridViewValueComboBoxColumn();
            column.DataPropertyName = "SubjectId";
            column.Name = "SubjectId";
            column.HeaderText = "Konu";
            column.DataSource = subjects;
            column.ValueMember = "Id";
            column.DisplayMember = "FullName";
            column.Width = 400;
            column.DropDownWidth = 800;
            column.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            dgvAnswerKey.Columns.Add(column);
        }

        private void AddFormOptionColumnsToGrid()
        {
            foreach (var formValidOption in OpticalFormType.ValidOptions)
            {
                var column = new DataGridViewCheckBoxColumn
                {
                    DataPropertyName = formValidOption,
                    Name = formValidOption,
                    HeaderText = formValidOption,
                    Width = 50,
                    ReadOnly = true, // CellClick sets the value; Mono would toggle an editable cell back
                    FillWeight = 10
                };
                dgvAnswerKey.Columns.Add(column);
            }
        }

        private void AddRowNumberToGrid()
        {
            var column = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "RowNumber",
                HeaderText = "S.No",
                Name = "RowNumber",
                Width = 30,
                FillWeight = 10,
                ReadOnly = true,
            };
            dgvAnswerKey.Columns.Add(column);
        }

        /// <summary>
        /// Unbinding happens before clearing, because a bound grid's rows cannot be cleared
        /// directly.
        /// </summary>
        private void ClearGrid()
        {
            dgvAnswerKey.DataSource = null;
            dgvAnswerKey.Columns.Clear();
            dgvAnswerKey.Rows.Clear();
            dgvAnswerKey.Refresh();
            dgvAnswerKey.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Fill mode is applied only after binding, when all columns are present.
        /// </summary>
        private void dgvAnswerKey_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dgvAnswerKey.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// A rebuild resets every row to its defaults, so subject, booklet and cancel selections
        /// are not kept. Only the answer letters are reapplied from the text box.
        /// </summary>
        private void numQuestionCount_ValueChanged(object sender, EventArgs e)
        {
            RenderGrid();
            txtAnswers_KeyUp(sender, null);
        }

        /// <summary>
        /// Upper-casing keeps typed letters comparable with the option column headers that KeyUp
        /// matches against.
        /// </summary>
        private void txtAnswers_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        /// <summary>
        /// Nothing is stored until every row passes. An early return leaves the button's current
        /// section unchanged and keeps the form open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var answerKeySection = new AnswerKeyOpticalFormSection(
                Button.Section.LessonId,
                Button.Section.LessonName,
                Button.Section.MaxQuestionCount,
                Button.Section.FormPart,
                Button.Section.ListOrder
            );

            foreach (DataGridViewRow row in dgvAnswerKey.Rows)
            {
                var answer = new AnswerKeyQuestionAnswer();
                answer.QuestionNo = Convert.ToInt32(row.Cells["RowNumber"].Value);
                answer.Answer = row.GetAnswer();

                // Cells are matched by column name, so the loop does not depend on how many option
                // or booklet columns exist.
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell is DataGridViewComboBoxCell && cell.OwningColumn.Name == "SubjectId")
                    {
                        answer.SubjectId = Convert.ToInt32(cell.Value);

                        if (answer.SubjectId != 0)
                        {
                            answer.SubjectName = _subjectDictionary[answer.SubjectId];
                        }
                    }

                    if (cell is DataGridViewComboBoxCell && cell.OwningColumn.Name == "CancelAction")
                    {
                        answer.QuestionAnswerCancelAction = (PelroNia.Optic.Answer.QuestionAnswerCancelAction)Convert.ToInt32(cell.Value);
                    }

                    if (cell.OwningColumn.DataPropertyName == "QuestionNoBookletB")
                    {
                        answer.QuestionNoBookletB = SafeConvert.ToInt(cell.Value);
                    }

                    if (cell.OwningColumn.DataPropertyName == "QuestionNoBookletC")
                    {
                        answer.QuestionNoBookletC = SafeConvert.ToInt(cell.Value);
                    }

                    if (cell.OwningColumn.DataPropertyName == "QuestionNoBookletD")
                    {
                        answer.QuestionNoBookletD = SafeConvert.ToInt(cell.Value);
                    }
                }

                // A question left blank, shown as a space in the text, must carry a cancel action.
                // Otherwise saving stops at the first such question.
                if (answer.Answer == ' ' && answer.QuestionAnswerCancelAction == PelroNia.Optic.Answer.QuestionAnswerCancelAction.None)
                {
                    MessageBox.Show($"{answer.QuestionNo} nolu soru icin iptal islemini seciniz");
                    return;
                }

                answerKeySection.AddAnswer(answer);
            }

            Button.SetSection(answerKeySection);

            Close();
        }

        /// <summary>
        /// Ignores header clicks, where the row or column index is -1. Only checkbox columns named
        /// A to E are handled.
        /// </summary>
        private void dgvAnswerKey_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvAnswerKey.Rows.Count <= 0 || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            var validOptions = new[] { "A", "B", "C", "D", "E" };
            if (dgvAnswerKey.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxColumn) &&
                validOptions.Any(s => s == dgvAnswerKey.Columns[e.ColumnIndex].Name))
            {
                // Clears the row's other checkbox cells, except columns whose names start with
                // "chk". This leaves at most one option ticked per row.
                foreach (DataGridViewCell currentCell in dgvAnswerKey.Rows[e.RowIndex].Cells)
                {
                    if (currentCell.ColumnIndex != e.ColumnIndex &&
                        currentCell.GetType() == typeof(DataGridViewCheckBoxCell) &&
                        !currentCell.OwningColumn.Name.StartsWith("chk"))
                    {
                        currentCell.Value = false;
                    }
                }

                dgvAnswerKey.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !(bool)dgvAnswerKey.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                // The letter of a ticked option, or a space if it was just unticked, becomes the
                // text character for this row.
                var val = (bool)dgvAnswerKey.Rows[e.RowIndex].Cells[e.ColumnIndex].Value
                    ? dgvAnswerKey.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name
                    : " ";

                // If the text already reaches this row, the character is replaced in place: for
                // example "ABC", row 0, "D" gives "DBC". Otherwise the text is padded with spaces
                // first: "AB", row 4, "D" gives "AB  D". The new text then goes through
                // TextChanged.
                if (e.RowIndex < txtAnswers.Text.Length)
                {
                    txtAnswers.Text = txtAnswers.Text.Remove(e.RowIndex, 1).Insert(e.RowIndex, val);
                }
                else
                {
                    txtAnswers.Text += new string(' ', e.RowIndex - txtAnswers.Text.Length) + val;
                }
            }
        }

        /// <summary>
        /// Only text box columns are checked. RowNumber is read-only, so in practice these are the
        /// booklet columns.
        /// </summary>
        private void dgvAnswerKey_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvAnswerKey.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                if (!dgvAnswerKey[e.ColumnIndex, e.RowIndex].Value.ToString().IsNumeric())
                {
                    dgvAnswerKey[e.ColumnIndex, e.RowIndex].Value = "";
                    MessageBox.Show("Sadece sayısal ifade girilmelidir");
                    return;
                }

                // The edited cell is blanked if any cell in its column holds a number above the
                // question count, or if another row already has the same value. With 20 questions,
                // entering 25 is refused, and so is entering 7 when another row already holds 7.
                foreach (DataGridViewRow row in dgvAnswerKey.Rows)
                {
                    if (row.Cells[e.ColumnIndex].Value.ToString().IsNumeric()
                        && Convert.ToInt32(row.Cells[e.ColumnIndex].Value) > numQuestionCount.Value)
                    {
                        dgvAnswerKey[e.ColumnIndex, e.RowIndex].Value = "";
                        MessageBox.Show("Kullanmak istediğiniz değer soru sayısından büyük olamaz.");
                        return;
                    }

                    if (row.Cells[e.ColumnIndex] != dgvAnswerKey[e.ColumnIndex, e.RowIndex]
                        && row.Cells[e.ColumnIndex].Value.ToString() == dgvAnswerKey[e.ColumnIndex, e.RowIndex].Value.ToString())
                    {
                        dgvAnswerKey[e.ColumnIndex, e.RowIndex].Value = "";
                        MessageBox.Show("Kullanmak istediğiniz değer daha önce kullanılmıştır.");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every checkbox from the text. A box is ticked only when its header equals the
        /// character at its row's position. For example, with "AC", row 0 gets A, row 1 gets C, and
        /// all later rows are cleared.
        /// </summary>
        private void txtAnswers_KeyUp(object sender, KeyEventArgs e)
        {
            var inputText = txtAnswers.Text;

            for (int row = 0; row < dgvAnswerKey.Rows.Count; row++)
            {
                foreach (DataGridViewCell cell in dgvAnswerKey.Rows[row].Cells)
                {
                    if (cell.GetType() == typeof(DataGridViewCheckBoxCell))
                    {
                        cell.Value = row < inputText.Length
                            && cell.OwningColumn.HeaderText == inputText[row].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Clipping assigns Text and raises this handler again. The second pass is already within
        /// the count, so it stops there.
        /// </summary>
        private void txtAnswers_TextChanged(object sender, EventArgs e)
        {
            var questionCount = (int)numQuestionCount.Value;
            if (txtAnswers.TextLength > questionCount)
            {
                txtAnswers.Text = txtAnswers.Text.Substring(0, questionCount);
            }

            txtAnswers_KeyUp(sender, null);
        }

        /// <summary>
        /// Closing this way leaves the button's section untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtAnswers_KeyDown(object sender, KeyEventArgs e)
        {
            // Letter key codes equal the code of the uppercase letter, so the cast gives the typed
            // letter.
            var key = ((char)e.KeyValue).ToString().ToUpper();

            // Space is allowed so a question can be left blank, Backspace and Delete so a typed
            // answer can be corrected. Pasted text passes per-character checking; only its length
            // is limited.
            if (OpticalFormType.ValidOptions.Contains(key) || (e.KeyCode == Keys.V && e.Control == true) || e.KeyCode == Keys.Space
                || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                e.SuppressKeyPress = false;
            }
            else
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The binding error is logged, and ThrowException is set to false so the grid does not
        /// raise the exception.
        /// </summary>
        private void dgvAnswerKey_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Log.Error(e.Exception, "AnserKey DataError");
            e.ThrowException = false;
            e.Cancel = false;
        }
    }
}
