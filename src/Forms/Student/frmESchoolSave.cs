/*
 * Shows the given students in a grid where the user picks each one's classroom, removes rows,
 * clears cells and sorts by a column header, then saves them as one bulk create. btnSave_Click
 * turns each usable row into a CreateStudentCommand, stores the batch in _bulkCreateStudentCommand
 * and hands SaveStudents to SplashScreen.Show. SaveStudents reads that field, so it must be set
 * first. SaveStudents deletes existing students that the import replaces, bulk-creates the batch,
 * and recreates the deleted ones if the create fails. Sorting swaps the list inside _source, which
 * the grid stays bound to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Forms.Student
{
    public partial class frmESchoolSave : Form
    {
        /// <summary>
        /// The first sort click is ascending because _sortColumn is still null. After that every
        /// click flips the direction, even on a different column: click A sorts ascending, then
        /// click B sorts descending.
        /// </summary>
        private bool _isSortAscending = true;
        /// <summary>
        /// The column whose header shows the sort glyph, so the next sort can clear it.
        /// </summary>
        private DataGridViewColumn _sortColumn;
        /// <summary>
        /// The constructor replaces this instance. Sorting only swaps its DataSource list.
        /// </summary>
        private readonly BindingSource _source = new BindingSource();

        /// <summary>
        /// Set by btnSave_Click just before SaveStudents runs, and read there.
        /// </summary>
        private BulkCreateStudentCommand _bulkCreateStudentCommand;

        public frmESchoolSave(List<StudentInfo> students)
        {
            InitializeComponent();

            Icon = Icon.FromHandle(Resources.icon.GetHicon());

            // The combo values are classroom FullName strings bound to the Class property.
            // btnSave_Click maps the chosen name back to an Id, so two classrooms with the same
            // FullName would make its ToDictionary throw.
            DataGridViewComboBoxColumn comboColumnClasses =
                new DataGridViewComboBoxColumn()
                {
                    DataSource =
                        Singleton<ClassroomService>.Instance.GetList().Select(c => c.FullName).ToList(),
                    HeaderText = "Sınıf",
                    Name = "pelroNiaClass",
                    Width = 100,
                    DataPropertyName = "Class"
                };

            dgStudents.Columns.Add(comboColumnClasses);

            DataGridViewButtonColumn btnDelete = new DataGridViewButtonColumn()
            {
                HeaderText = string.Empty,
                Text = "Sil",
                Name = "btnDel",
                UseColumnTextForButtonValue = true,
            };
            dgStudents.Columns.Add(btnDelete);

            // This is set before DataSource so the grid shows only the designer columns plus the
            // two added here, not a column for every StudentInfo property.
            dgStudents.AutoGenerateColumns = false;

            // Numbers are parsed as integers for the first order, so "9" comes before "10".
            // int.Parse throws if any StudentNumber is not numeric.
            _source = new BindingSource { DataSource = students.OrderBy(s => int.Parse(s.StudentNumber)).ToList() };
            dgStudents.DataSource = _source;
            dgStudents.CellClick += DgStudents_CellClick; 
        }

        private void DgStudents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1. With AllowUserToAddRows off, there is no new row to
            // guard.
            if (e.RowIndex == dgStudents.NewRowIndex || e.RowIndex < 0)
                return;

            if (e.ColumnIndex == dgStudents.Columns["btnDel"].Index)
            {
                dgStudents.Rows.RemoveAt(e.RowIndex);
            }
        }

        private void SaveStudents()
        {
            List<StudentModel> students = Singleton<StudentService>.Instance.GetList();
            // A grade above 8 is treated as high school. For a command whose classroom has grade
            // 9, only an existing student with the same number and HighSchool true is replaced.
            Dictionary<int, int> grades = Singleton<ClassroomService>.Instance.GetList().ToDictionary(c => c.Id, c => c.Grade);
            List<StudentModel> deleted = new List<StudentModel>();

            // Each command deletes at most one matching student, the first found. The deleted
            // student is remembered in deleted so it can be restored.
            foreach (CreateStudentCommand studentCommand in _bulkCreateStudentCommand.Commands)
            {
                int studentId = 0;
                if (students != null)
                {
                    foreach (StudentModel student in students)
                    {
                        // A number names a student only at its school level, as in
                        // CheckIfStudentNoExists.
                        if (student.StudentNumber != studentCommand.StudentNumber ||
                            student.HighSchool != grades[studentCommand.ClassroomId] > 8)
                            continue;

                        studentId = student.Id;
                        deleted.Add(student);
                        break;
                    }
                }

                if (studentId != 0)
                    Singleton<StudentService>.Instance.Delete(studentId);
            }

            Result result = Singleton<StudentService>.Instance.BulkCreate(_bulkCreateStudentCommand);
            // A failed create puts back the students deleted for it, so their data is not lost.
            if (!result.IsSuccess)
                Singleton<StudentService>.Instance.BulkCreate(new BulkCreateStudentCommand(deleted.Select(s => new CreateStudentCommand
                {
                    FirstName = s.FirstName, LastName = s.LastName, ClassroomId = s.ClassroomId, StudentNumber = s.StudentNumber,
                    Notes = s.Notes, CitizenshipIdentity = s.CitizenshipIdentity, Contacts = s.Contacts, Source = SourceTypes.ESchool
                })));

            // The result is reported either way. Success adds a second message before the form
            // closes.
            MB.Show(result);
            if (result.IsSuccess)
                MessageBox.Show(MB.GetValue("StudentsImported"), string.Empty, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            // SaveStudents is handed to SplashScreen.Show, so closing goes through
            // InvokeIfRequired.
            this.InvokeIfRequired(c => { c.Close(); });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            List<CreateStudentCommand> commandList = new List<CreateStudentCommand>();

            Dictionary<string, int> classroomDictionary = Singleton<ClassroomService>.Instance.GetList()
                .ToDictionary(c => c.FullName, c => c.Id);

            // Rows.Count counts only student rows here, because the grid has no new row.
            for (int i = 0; i < dgStudents.Rows.Count; i++)
            {
                // This is null until a classroom is chosen. A cell cleared with Delete holds "",
                // which is not a key and so skips the row.
                string classFullName = (string) dgStudents.Rows[i].Cells["pelroNiaClass"].Value;

                // Rows with no classroom, a name not in the current list, or no student number are
                // skipped without notice.
                if (classFullName != null && classroomDictionary.ContainsKey(classFullName) &&
                    int.TryParse(dgStudents.Rows[i].Cells["cellStudentNumber"].Value as string, out int studentNumber))
                {
                    string fatherPhone = string.Empty;
                    string motherPhone = string.Empty;
                    // Each phone is read only when the cell is not DBNull. An empty phone adds no
                    // contact.
                    if (dgStudents.Rows[i].Cells["cellFatherPhone"].Value != DBNull.Value)
                    {
                        fatherPhone = (string) dgStudents.Rows[i].Cells["cellFatherPhone"].Value;
                    }

                    if (dgStudents.Rows[i].Cells["cellMotherPhone"].Value != DBNull.Value)
                    {
                        motherPhone = (string) dgStudents.Rows[i].Cells["cellMotherPhone"].Value;
                    }

                    List<Contact> contacts = new List<Contact>();
                    if (!string.IsNullOrEmpty(fatherPhone))
                    {
                        // Both parent contacts take the student's own first and last name and are
                        // marked for SMS.
                        contacts.Add(new Contact()
                        {
                            FirstName = (string) dgStudents.Rows[i].Cells["cellName"].Value,
                            LastName = (string) dgStudents.Rows[i].Cells["cellSurname"].Value,
                            Phone = fatherPhone,
                            UseForSms = true,
                            ContactType = ContactType.Father.Id
                        });
                    }

                    if (!string.IsNullOrEmpty(motherPhone))
                    {
                        contacts.Add(new Contact()
                        {
                            FirstName = (string) dgStudents.Rows[i].Cells["cellName"].Value,
                            LastName = (string) dgStudents.Rows[i].Cells["cellSurname"].Value,
                            Phone = motherPhone,
                            UseForSms = true,
                            ContactType = ContactType.Mother.Id
                        });
                    }

                    // The Notes column has no DataPropertyName, so notes come only from what the
                    // user typed into the grid.
                    commandList.Add(new CreateStudentCommand()
                    {
                        FirstName = (string) dgStudents.Rows[i].Cells["cellName"].Value,
                        LastName = (string) dgStudents.Rows[i].Cells["cellSurname"].Value,
                        ClassroomId = classroomDictionary[classFullName],
                        StudentNumber = studentNumber,
                        Notes = (string) dgStudents.Rows[i].Cells["cellNote"].Value,
                        Source = SourceTypes.ESchool,
                        Contacts = contacts
                    });
                }
            }

            _bulkCreateStudentCommand = new BulkCreateStudentCommand(commandList);

            // The save runs through the splash screen, which calls SaveStudents.
            SplashScreen.Show(SaveStudents);
        }

        /// <summary>
        /// Delete empties the selected cells rather than removing rows. Emptying a student number
        /// makes TryParse fail, so that row is skipped on save. Handled stops the grid's own Delete
        /// handling.
        /// </summary>
        private void dgStudents_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                for (int i = 0; i < dgStudents.SelectedCells.Count; i++)
                    dgStudents.SelectedCells[i].Value = string.Empty;

                e.Handled = true;
            }
        }

        private void dgStudents_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewColumn newColumn = dgStudents.Columns[e.ColumnIndex];

            if (newColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
                return;

            // Any click after the first toggles the direction, as described on the field.
            _isSortAscending = _sortColumn == null || !_isSortAscending;
            // The list is sorted by the bound property, so StudentNumber sorts as text here: "10"
            // comes before "9". The BindingSource cannot sort the plain list itself.
            var property = typeof(StudentInfo).GetProperty(newColumn.DataPropertyName);
            // This cast holds because the constructor and every earlier sort store a
            // List<StudentInfo>. Rows removed with the delete button are no longer in it.
            var list = (List<StudentInfo>)_source.DataSource;
            _source.DataSource = (_isSortAscending ? list.OrderBy(property.GetValue) : list.OrderByDescending(property.GetValue)).ToList();
            // The grid is bound again to the same BindingSource, so it redraws the new order.
            dgStudents.DataSource = _source;

            if (_sortColumn != null)
                _sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;

            // The glyph is set by hand because the sort is done outside the grid.
            newColumn.HeaderCell.SortGlyphDirection = _isSortAscending ? SortOrder.Ascending : SortOrder.Descending;
            _sortColumn = newColumn;
        }
    }
}
