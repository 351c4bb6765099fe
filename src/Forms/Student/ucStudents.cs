/*
 * Shows students and contacts in two grids and keeps them current. Every action that opens a
 * dialog, deletes, migrates or assigns SMS groups ends in LoadGrids, which refetches students,
 * contacts and classrooms and resets the select-all header box. Edit and delete act on the
 * students grid's current row through SelectedStudent. The class-list button filters and orders
 * one classroom's students, renders them through ReportService and records a ReportRequest.
 * Service errors are shown with MB.Error rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using PelroNia.WinClient.Controls;
using PelroNia.WinClient.Forms.Classroom;
using PelroNia.WinClient.Forms.Sms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Contact;
using PelroNia.WinClient.Services.Migration;
using PelroNia.WinClient.Services.Report;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Forms.Student
{
    /// <summary>
    /// The Öğrenciler page: the students with their classrooms and parent phones, and the contacts
    /// to put in SMS groups. Both grids reload after each change.
    /// </summary>
    public partial class ucStudents : UserControl
    {
        public ucStudents()
        {
            InitializeComponent();

            // The contact-type column stores each contact's type Id and shows the matching Name
            // from ContactType.All.
            colContactType.DataSource = ContactType.All;
            colContactType.ValueMember = "Id";
            colContactType.DisplayMember = "Name";
        }

        private void ucStudents_Load(object sender, EventArgs e)
        {
            // The migrate button appears only when MigrationService.Exists returns true at load.
            btnMigrate.Visible = Singleton<MigrationService>.Instance.Exists();
            LoadGrids();
        }

        private void LoadGrids()
        {
            try
            {
                // All three data sources are replaced on each call, so any edit made elsewhere
                // shows up after reload.
                dgvStudents.DataSource = Singleton<StudentService>.Instance.GetList();
                dgvContacts.DataSource = Singleton<ContactService>.Instance.GetList();
                cmbClassroom.DataSource = Singleton<ClassroomService>.Instance.GetList();
                ((DatagridViewCheckBoxHeaderCell)colSelect.HeaderCell).CheckBoxState = CheckBoxState.UncheckedNormal;
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        /// <summary>
        /// This is null when the grid has no current row or its bound item is not a StudentModel.
        /// </summary>
        private StudentModel SelectedStudent => dgvStudents.CurrentRow?.DataBoundItem as StudentModel;

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (var frm = new frmNewStudent())
            {
                frm.ShowDialog();
            }

            // The grids reload whatever the dialog returned.
            LoadGrids();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (SelectedStudent == null)
            {
                MB.Warn("SelectStudentFirst");
                return;
            }

            using (var frm = new frmNewStudent(SelectedStudent))
            {
                frm.ShowDialog();
            }

            LoadGrids();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The student is read once, so the delete lambda uses the row that was confirmed even
            // if the current row changes.
            var student = SelectedStudent;
            if (student == null)
            {
                MB.Warn("SelectRecordToBeDeleted");
                return;
            }

            if (MB.Question("ConfirmDeleteStudent") == DialogResult.Yes)
            {
                try
                {
                    // The delete runs under the splash screen, and MB.Show displays the result
                    // Delete returns.
                    SplashScreen.Show(() => MB.Show(Singleton<StudentService>.Instance.Delete(student.Id)));
                }
                catch (Exception ex)
                {
                    MB.Error(ex);
                }

                // The grids reload even when the delete threw, so the grid matches what the
                // service holds.
                LoadGrids();
            }
        }

        /// <summary>
        /// The chosen classroom's students in the order picked in frmStudentList, rendered as its
        /// student list.
        /// </summary>
        private void btnStudentList_Click(object sender, EventArgs e)
        {
            // The pattern match also rejects an empty selection.
            if (!(cmbClassroom.SelectedItem is ClassroomModel classroom))
            {
                MB.Warn("SelectClassroomFirst");
                return;
            }

            using (var frm = new frmStudentList())
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The query is lazy: the ordering below is added to it, and ToList inside Render
                // runs it.
                var students = Singleton<StudentService>.Instance.GetList().Where(s => s.ClassroomId == classroom.Id);
                // Order type 0 sorts by first name then last name, 1 by last name then first name,
                // and any other value, for example 2, by student number.
                switch ((int)frm.cmbtxtOrderType.SelectedValue)
                {
                    case 0:
                        students = students.OrderBy(s => s.FirstName).ThenBy(s => s.LastName);
                        break;
                    case 1:
                        students = students.OrderBy(s => s.LastName).ThenBy(s => s.FirstName);
                        break;
                    default:
                        students = students.OrderBy(s => s.StudentNumber);
                        break;
                }

                // Without a chosen output the list is rendered as PDF; the model's Html flag is
                // true only for HTML output.
                var output = frm.ReportOutput ?? ReportOutput.Pdf;
                // The request time is taken before rendering and the response time after Render
                // returns.
                var request = new ReportRequest
                {
                    Classroom = classroom.FullName,
                    ExportType = output.Name,
                    ReportType = ReportDefinition.ClassroomList.Description,
                    RequestDateTimeUtc = DateTime.UtcNow
                };

                try
                {
                    SplashScreen.Show(() => Singleton<ReportService>.Instance.Render(ReportDefinition.ClassroomList, output, new StudentListModel(students.ToList()) { Html = output == ReportOutput.Html }));
                    request.ResponseDateTimeUtc = DateTime.UtcNow;
                    // The request is saved only when Render did not throw; otherwise the catch
                    // shows the error and nothing is recorded.
                    Singleton<ReportRequestService>.Instance.Save(request);
                }
                catch (Exception ex)
                {
                    MB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Imports the classes, students and contacts of the old local backup.
        /// </summary>
        private void btnMigrate_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreen.Show(Singleton<MigrationService>.Instance.Migrate);
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }

            LoadGrids();
        }

        private void btnAssignSmsGroup_Click(object sender, EventArgs e)
        {
            // Only contacts whose Select box, bound to colSelect, is ticked are passed on.
            var contacts = ((List<ContactModel>)dgvContacts.DataSource).Where(c => c.Select).ToList();

            if (contacts.Count == 0)
            {
                MB.Warn("SelectContactsFirst");
                return;
            }

            try
            {
                using (var frm = new frmAssignSmsGroup(contacts))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }

            // Reloading refreshes the Labels column after groups are assigned and resets the
            // select-all header.
            LoadGrids();
        }
    }
}
