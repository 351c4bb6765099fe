/*
 * Adds a new student or edits an existing one, and can add a classroom from the same dialog. The
 * constructor chosen sets the mode: no argument for a new student, a StudentModel for editing, or
 * a number for a new student prefilled from a scan page. Load fills the classroom list and, when
 * editing, the fields and contact rows. Save runs FormHasError, turns the grid rows into contacts
 * and builds a create or edit command into a field. Create or Edit then sends that command to
 * StudentService, shows the result and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Classroom;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Forms.Student
{
    public partial class frmNewStudent : Form
    {
        /// <summary>
        /// Set only by the StudentModel constructor. It makes btnNew_Click build an
        /// EditStudentCommand instead of a CreateStudentCommand.
        /// </summary>
        private readonly bool _edit;
        /// <summary>
        /// Set only by the number constructor. When true, the command runs directly instead of
        /// through SplashScreen.Show.
        /// </summary>
        private readonly bool _openedFromScanPage;

        /// <summary>
        /// Holds the edited student's contacts, which RefreshContacts copies into grid rows. Saving
        /// reads the grid rows, not this list.
        /// </summary>
        public List<Contact> contacts = new List<Contact>();

        /// <summary>
        /// Null for a new student. When editing, its Id goes to the duplicate-number check and to
        /// EditStudentCommand.
        /// </summary>
        private readonly PelroNia.WinClient.Services.Student.StudentModel _student;
        /// <summary>
        /// The command is kept in a field because Create and Edit are passed to SplashScreen.Show
        /// as parameterless delegates and read it from here. btnNew_Click writes it just before
        /// that call.
        /// </summary>
        private PelroNia.WinClient.Services.Student.CreateStudentCommand _createStudentCommand;
        private CreateClassroomCommand _createClassroomCommand;
        private PelroNia.WinClient.Services.Student.EditStudentCommand _editStudentCommand;

        BindingSource source = new BindingSource();

        /// <summary>
        /// Every other constructor chains to this one, so the grid setup and the icon are done
        /// before any mode field is set.
        /// </summary>
        public frmNewStudent()
        {
            InitializeComponent();

            SetGrid();

            this.Icon = Icon.FromHandle(Resources.icon.GetHicon());
        }

        /// <summary>
        /// The type column lists ContactType.All, stores each item's Id in the cell and shows its
        /// Name. So the cell value btnNew_Click converts to int is that Id. Turning
        /// AutoGenerateColumns off keeps only the designer's columns.
        /// </summary>
        private void SetGrid()
        {
            var type = gvContact.Columns["type"] as DataGridViewComboBoxColumn;
            type.DataSource = ContactType.All;
            type.ValueMember = "Id";
            type.DisplayMember = "Name";

            gvContact.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Only stores the student and the mode here. The controls are filled in Load.
        /// </summary>
        public frmNewStudent(PelroNia.WinClient.Services.Student.StudentModel student):this()
        {
            _student = student;
            _edit = true;

            Text = MB.GetValue("StudentUpdate");
        }

        public frmNewStudent(int studentNumber):this()
        {
            txtStudentNumber.Text = studentNumber.ToString();
            _openedFromScanPage = true;
        }

        private void frmNewStudent_Load(object sender, EventArgs e)
        {
            txtStudentName.MaxLength = 50;
            txtStudentSurname.MaxLength = 50;
            
            // This is only a starting limit: txtcmbClass_SelectedIndexChanged resets it to 5 or 4
            // from whichever classroom is selected.
            txtStudentNumber.MaxLength = Context.SupportsHighSchool ? 5 : 4;

            txtNote.MaxLength = 200;

            // Assigning DataSource normally selects the first classroom, which raises
            // txtcmbClass_SelectedIndexChanged.
            txtcmbClass.DataSource = Singleton<ClassroomService>.Instance.GetList();
            txtcmbClass.DisplayMember = "FullName";
            txtcmbClass.ValueMember = "Id";

            if (_student != null)
            {
                txtStudentName.Text = _student.FirstName;
                txtStudentSurname.Text = _student.LastName;
                txtCitizenshipIdentity.Text = _student.CitizenshipIdentity;
                txtNote.Text = _student.Notes;
                txtStudentNumber.Text = _student.StudentNumber.ToString();
                // The classroom is matched by its FullName, not its Id, and First throws if no
                // name equals the student's Classroom.
                txtcmbClass.SelectedItem = Singleton<ClassroomService>.Instance.GetList().First(cr => cr.FullName == _student.Classroom);

                contacts = _student.Contacts;
                RefreshContacts();
            }
        }

        /// <summary>
        /// Marks nearly every typed key, control keys such as backspace included, as handled. The
        /// text can't be typed over, so a class must be picked from the list.
        /// </summary>
        private void txtcmbClass_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = Char.IsLetterOrDigit(e.KeyChar) || Char.IsSymbol(e.KeyChar) ||
                Char.IsPunctuation(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar) ||
                Char.IsControl(e.KeyChar) || Char.IsNumber(e.KeyChar);
        }

        private void RefreshContacts()
        {
            // The rows are filled as typed ones, which btnNew_Click reads: under Mono a grid bound to
            // the contacts adds a blank row for a typed phone, loses the phone and keeps deleted rows.
            gvContact.Rows.Clear();
            // Values go in designer column order (Id, Phone, type). The button column takes its
            // text from the column itself.
            foreach (var contact in contacts)
                gvContact.Rows.Add(contact.Id, contact.Phone, contact.ContactType);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (gvContact.DataSource != null && gvContact.RowCount > 0)
            {
                int i = gvContact.CurrentCell.RowIndex;
                if (i > -1)
                {
                    contacts.Remove(contacts[i]);
                    RefreshContacts();
                }
            }
            else
            {
                MB.Warn("SelectRecordToBeDeleted");
            }
        }

        /// <summary>
        /// Any exception while building contacts or commands, including from Validate or int.Parse,
        /// ends in MB.Error, and nothing is sent.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            if (!FormHasError())
            {
                try
                {
                    var list = new List<Contact>(); 
                    foreach (DataGridViewRow item in gvContact.Rows)
                    {
                        // Skips the grid's blank new-row placeholder and any row whose phone is
                        // empty or null.
                        if (!item.IsNewRow && !string.IsNullOrEmpty((string)item.Cells["Phone"].Value))
                        {
                            var contact = new Contact
                            {
                                Phone = item.Cells["Phone"].Value.ToString(),
                                ContactType = Convert.ToInt32(item.Cells["type"].Value),
                                FirstName = txtStudentName.Text.Trim(),
                                LastName = txtStudentSurname.Text.Trim(),
                                UseForSms = true
                            };

                            contact.Validate();

                            list.Add(contact);
                        }
                    }

                    if (!_edit)
                    {
                        _createStudentCommand = new CreateStudentCommand
                        {
                            FirstName = txtStudentName.Text.Trim(),
                            LastName = txtStudentSurname.Text.Trim(),
                            ClassroomId = (txtcmbClass.SelectedItem as ClassroomModel).Id,
                            StudentNumber = int.Parse(txtStudentNumber.Text),
                            Notes = txtNote.Text.Trim(),
                            CitizenshipIdentity = txtCitizenshipIdentity.Text,
                            Contacts = list,
                            Source = SourceTypes.Single
                        };

                        // Outside the scan page the service call runs behind the splash screen.
                        // From the scan page it runs inline.
                        if (!_openedFromScanPage)
                            SplashScreen.Show(Create);
                        else
                            Create();
                    }
                    else
                    {
                        _editStudentCommand = new EditStudentCommand
                        {
                            StudentId = _student.Id,
                            NewFirstName = txtStudentName.Text.Trim(),
                            NewLastName = txtStudentSurname.Text.Trim(),
                            NewClassroomId = (txtcmbClass.SelectedItem as ClassroomModel).Id,
                            NewStudentNumber = int.Parse(txtStudentNumber.Text),
                            NewNotes = txtNote.Text.Trim(),
                            CitizenshipIdentity = txtCitizenshipIdentity.Text,
                            Contacts = list
                        };

                        if (!_openedFromScanPage)
                            SplashScreen.Show(Edit);
                        else
                            Edit();
                    }
                }
                catch (Exception ex)
                {
                    MB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Close goes through InvokeIfRequired so it still reaches the form when this runs off the
        /// UI thread.
        /// </summary>
        private void Create()
        {
            MB.Show(Singleton<StudentService>.Instance.Create(_createStudentCommand));

            this.InvokeIfRequired(f => f.Close());
        }

        private void Edit()
        {
            MB.Show(Singleton<StudentService>.Instance.Edit(_editStudentCommand));

            this.InvokeIfRequired(f => f.Close());
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. Each failure shows a warning,
        /// paints that field with SystemColors.Info and resets the other three to Window. The
        /// database lookup runs only after every local check passes, and it gets _student?.Id,
        /// which is null for a new student.
        /// </summary>
        public bool FormHasError()
        {
            bool hasError = false;

            long num;
            var isNumeric = long.TryParse(txtStudentNumber.Text, out num);

            // The length before padding is kept because the padding loops below lengthen the text
            // on every pass.
            var txtStudNumber = txtStudentNumber.Text;

            if (txtStudentName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Adı alanı boş geçilemez.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStudentName.BackColor = SystemColors.Info;
                txtStudentSurname.BackColor = SystemColors.Window;
                txtcmbClass.BackColor = SystemColors.Window;
                txtStudentNumber.BackColor = SystemColors.Window;
                hasError = true;
            }
            else if (txtStudentSurname.Text.Trim().Length == 0)
            {
                MessageBox.Show("Soyadı alanı boş geçilemez.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStudentName.BackColor = SystemColors.Window;
                txtStudentSurname.BackColor = SystemColors.Info;
                txtcmbClass.BackColor = SystemColors.Window;
                txtStudentNumber.BackColor = SystemColors.Window;
                hasError = true;
            }
            else if (txtcmbClass.SelectedIndex == -1)
            {
                MessageBox.Show("Sınıf alanı boş geçilemez.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStudentName.BackColor = SystemColors.Window;
                txtStudentSurname.BackColor = SystemColors.Window;
                txtcmbClass.BackColor = SystemColors.Info;
                txtStudentNumber.BackColor = SystemColors.Window;
                hasError = true;
            }
            else if (txtStudentNumber.Text.Trim().Length == 0)
            {
                MessageBox.Show("Öğrenci Numarası alanı boş geçilemez.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStudentName.BackColor = SystemColors.Window;
                txtStudentSurname.BackColor = SystemColors.Window;
                txtcmbClass.BackColor = SystemColors.Window;
                txtStudentNumber.BackColor = SystemColors.Info;
                hasError = true;
            }
            else if (!isNumeric)
            {
                MessageBox.Show("Öğrenci Numarası sadece rakamlardan oluşmalıdır.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStudentName.BackColor = SystemColors.Window;
                txtStudentSurname.BackColor = SystemColors.Window;
                txtcmbClass.BackColor = SystemColors.Window;
                txtStudentNumber.BackColor = SystemColors.Info;
                hasError = true;
            }
            else if (Singleton<StudentService>.Instance.CheckIfStudentNoExists(txtStudentNumber.Text, _student?.Id, txtcmbClass.SelectedItem as ClassroomModel))
            {
                MessageBox.Show("Öğrenci numarası veritabanında mevcuttur.", "UYARI",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStudentName.BackColor = SystemColors.Window;
                txtStudentSurname.BackColor = SystemColors.Window;
                txtcmbClass.BackColor = SystemColors.Window;
                txtStudentNumber.BackColor = SystemColors.Info;
                txtStudentNumber.Text = txtStudNumber;
                hasError = true;
            }
            else
            {
                txtStudentName.BackColor = SystemColors.Window;
                txtStudentSurname.BackColor = SystemColors.Window;
                txtcmbClass.BackColor = SystemColors.Window;
                txtStudentNumber.BackColor = SystemColors.Window;
            }

            // Padding runs even when an error was just reported. Example: text "42" with a grade 5
            // class gives 4 - 2 = 2 passes and "0042"; with grade 10 it gives 3 passes and
            // "00042". Text already at or over the width is left alone, and a second call on
            // "0042" adds nothing.
            if (txtcmbClass.SelectedItem is ClassroomModel)
            {
                if ((txtcmbClass.SelectedItem as ClassroomModel).Grade <= 8)
                {
                    for (int i = 0; i < 4 - txtStudNumber.Length; i++)
                    {
                        txtStudentNumber.Text = "0" + txtStudentNumber.Text;
                    }
                }
                else
                {
                    for (int i = 0; i < 5 - txtStudNumber.Length; i++)
                    {
                        txtStudentNumber.Text = "0" + txtStudentNumber.Text;
                    }
                }
            }

            return hasError;
        }

        /// <summary>
        /// Shared by the student number and citizenship boxes. Only digits and control keys such as
        /// backspace get through.
        /// </summary>
        private void txtPhone_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            { e.Handled = true; }
        }

        private void gvContact_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gvContact.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxColumn))
            {
                (source.Current as Contact).UseForSms = !(source.Current as Contact).UseForSms;
            }
            // RowIndex >= 0 ignores header clicks. The new-row placeholder is excluded because the
            // grid can't remove it. Only the grid row goes, but since saving reads the grid, that
            // contact is left out.
            if (e.ColumnIndex == gvContact.Columns["Delete"].Index && e.RowIndex >= 0 && (!gvContact.Rows[e.RowIndex].IsNewRow))
            {
                gvContact.Rows.RemoveAt(e.RowIndex);
            }
        }

        private void txtcmbClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((txtcmbClass.SelectedItem as ClassroomModel).HighSchool)
            {
                txtStudentNumber.MaxLength = 5;
            }
            else
            {
                txtStudentNumber.MaxLength = 4;
                // When a non-high-school class is chosen, a number longer than 4 loses its first
                // character. Example: "00042" becomes "0042".
                txtStudentNumber.Text = txtStudentNumber.TextLength > 4 ? txtStudentNumber.Text.Substring(1) : txtStudentNumber.Text;
            }
        }

        private void gvContact_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing control across cells. The handler is removed first so it
            // never stacks up and doesn't stay on non-Phone cells.
            e.Control.KeyPress -= new KeyPressEventHandler(Phone_KeyPress);

            if (gvContact.CurrentCell.OwningColumn.Name == "Phone")
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    // To restrict max. characters length up to 10
                    tb.MaxLength = 10;
                    // Attaching Customize KeyPress event for these Column cells only
                    tb.KeyPress += new KeyPressEventHandler(Phone_KeyPress);
                }
            }
        }

        /// <summary>
        /// Same digit-and-control-key filter as txtPhone_KeyPress, applied to phone cells while
        /// they are being edited.
        /// </summary>
        private void Phone_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            { e.Handled = true; }
        }

        /// <summary>
        /// Having any handler stops the grid from showing its default error dialog for bad cell
        /// values.
        /// </summary>
        private void gvContact_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// The dialog's Grade and upper-cased, trimmed branch are read before Dispose. The list is
        /// reloaded whether or not a class was created, which may change the current selection.
        /// </summary>
        private void btnNewClass_Click(object sender, EventArgs e)
        {
            var frm = new frmNewClass();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _createClassroomCommand = new CreateClassroomCommand
                    {                        
                        Grade = frm.Grade,
                        Name = frm.txtBranch.Text.ToUpper().Trim()
                    };

                    SplashScreen.Show(CreateClass);
                }
                catch (Exception ex)
                {
                    MB.Error(ex);
                }
            }
            frm.Dispose();
            txtcmbClass.DataSource = Singleton<ClassroomService>.Instance.GetList();
        }

        private void CreateClass()
        {
            // Reads the command btnNewClass_Click stored just before SplashScreen.Show. The caller
            // reloads the list afterward.
            Singleton<ClassroomService>.Instance.Create(_createClassroomCommand);
        }
    }
}
