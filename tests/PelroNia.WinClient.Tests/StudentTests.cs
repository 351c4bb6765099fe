using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Classroom;
using PelroNia.WinClient.Forms.Sms;
using PelroNia.WinClient.Forms.Student;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Contact;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    /// <summary>
    /// Tests in one collection run one after another and get the same fixture instance, which
    /// matters because the services and Context are process-wide singletons.
    /// </summary>
    [Collection("server")]
    public class StudentTests
    {
        private readonly StandInServer _server;
        /// <summary>
        /// Each call reads the shared instance, so a sign-in in one test changes what these return
        /// in the next.
        /// </summary>
        private static ClassroomService Classrooms => Singleton<ClassroomService>.Instance;
        private static StudentService Students => Singleton<StudentService>.Instance;
        private static ContactService Contacts => Singleton<ContactService>.Instance;

        public StudentTests(StandInServer server)
        {
            _server = server;
        }

        [Fact]
        public void ClassroomsAndStudentsAreCreatedEditedAndDeleted()
        {
            _server.SignInAsNewSchool();
            var fifthA = StandInServer.NewClassroom(5, "A");
            // A second class with the same grade and name is refused, and Message carries the
            // server's error code.
            Assert.Equal("ClassroomAlreadyExists", Classrooms.Create(new CreateClassroomCommand { Grade = 5, Name = "A" }).Message);
            var tenthB = StandInServer.NewClassroom(10, "B");

            Assert.True(Students.Create(NewStudent(fifthA, 1, Phone(ContactType.Mother, "5321112233"))).IsSuccess);
            Assert.True(Students.Create(NewStudent(fifthA, 2, Phone(ContactType.Father, "5324445566"))).IsSuccess);
            var first = Students.GetList().Single(s => s.StudentNumber == 1);
            // The first student was given only a mother's contact, so FatherPhone stays null.
            Assert.Equal(new[] { "5/A", "5321112233", null }, new[] { first.Classroom, first.MotherPhone, first.FatherPhone });

            Assert.True(Students.Edit(new EditStudentCommand
            {
                StudentId = first.Id, NewFirstName = "Ayşe", NewLastName = "Kaya", NewClassroomId = tenthB.Id, NewStudentNumber = 1,
                Contacts = new List<Contact> { Phone(ContactType.Father, "5337778899") }
            }).IsSuccess);
            Assert.True(Students.Delete(Students.GetList().Single(s => s.StudentNumber == 2).Id).IsSuccess);

            var student = Students.GetList().Single();
            Assert.Equal(new[] { "Ayşe Kaya", "10/B", null, "5337778899" }, new[] { student.FullName, student.Classroom, student.MotherPhone, student.FatherPhone });
            // Only one contact is left, so deleting the second student also removed its father's
            // contact.
            Assert.Equal("5337778899", Contacts.GetList().Single().Phone);
        }

        [Fact]
        public void AStudentNumberClashesOnlyAtTheSameSchoolLevel()
        {
            _server.SignInAsNewSchool();
            var fifthA = StandInServer.NewClassroom(5, "A");
            var ninthA = StandInServer.NewClassroom(9, "A");
            // The high school's 42 is listed first.
            Students.Create(NewStudent(ninthA, 42));
            Students.Create(NewStudent(fifthA, 42));
            // The fifth-grade student's id is what lets the check below skip the student being
            // edited.
            var id = Students.GetList().Single(s => s.ClassroomId == fifthA.Id).Id;

            // Grade 8 counts as the same level as grade 5 here, so 42 clashes for the new 8/C
            // class.
            Assert.True(Students.CheckIfStudentNoExists("42", null, StandInServer.NewClassroom(8, "C")));
            // The only other 42 is in grade 9, a different level, so with the fifth-grade student
            // excluded there is no clash, even though the ninth-grade one comes first in the list.
            Assert.False(Students.CheckIfStudentNoExists("42", id, fifthA));
            // No student has 43 at all.
            Assert.False(Students.CheckIfStudentNoExists("43", null, ninthA));
        }

        [Fact]
        public void TheLicenceLimitRefusesSingleAndBulkCreation()
        {
            _server.SignInAsNewSchool();
            Assert.Equal(10, Context.MaxAllowedStudentCount);
            var fifthA = StandInServer.NewClassroom(5, "A");

            // With a limit of 10, a batch of 10 is refused, 9 are accepted and a single tenth is
            // then refused, so 9 students is the most these calls let in.
            var refused = Students.BulkCreate(new BulkCreateStudentCommand(Enumerable.Range(1, 10).Select(n => NewStudent(fifthA, n))));
            Assert.StartsWith("En fazla 10 adet ogrenci", refused.Message);
            Assert.True(Students.BulkCreate(new BulkCreateStudentCommand(Enumerable.Range(1, 9).Select(n => NewStudent(fifthA, n)))).IsSuccess);
            Assert.False(Students.Create(NewStudent(fifthA, 10)).IsSuccess);
            // The refused calls leave no students behind.
            Assert.Equal(9, Students.GetList().Count);
        }

        [Fact]
        public void SmsGroupsAreAddedToTheSelectedContactsLabels()
        {
            _server.SignInAsNewSchool();
            Students.Create(NewStudent(StandInServer.NewClassroom(5, "A"), 1, Phone(ContactType.Mother, "5321112233"), Phone(ContactType.Father, "5324445566")));
            // A contact keeps its type as the type's Id, so the match compares against
            // ContactType.Mother.Id.
            var mother = Contacts.GetList().Single(c => c.ContactType == ContactType.Mother.Id);
            // Gives only the mother a label before the dialog opens, so the grid shows exactly one
            // group.
            Contacts.Edit(new BulkEditContactsCommand { Commands = new List<EditContactCommand> { new EditContactCommand(mother) { Labels = "Veliler" } } });

            // As the user does: open the dialog for both contacts, leave "Veliler" unticked, type a
            // new group "Gezi" (the grid ticks it) and press Ata.
            using (var form = new frmAssignSmsGroup(Contacts.GetList()))
            {
                form.Show();
                // The grid is bound to a DataTable whose columns are "select" then "group", which
                // is the order of the values added below.
                var table = (DataTable)((DataGridView)Field(form, "dgvLabels")).DataSource;
                Assert.Equal("Veliler", table.Rows.Cast<DataRow>().Single()["group"]);
                table.Rows[0]["select"] = false;
                table.Rows.Add(true, "Gezi");
                StandInServer.Call(form, "button1_Click", null, EventArgs.Empty);
            }

            // Ordered by type id, the mother comes first: unticking "Veliler" did not remove it,
            // and "Gezi" is appended after a comma even to the father's empty labels.
            Assert.Equal(new[] { "Veliler,Gezi", ",Gezi" }, Contacts.GetList().OrderBy(c => c.ContactType).Select(c => c.Labels));
            // GetLabels gives each group once, sorted.
            Assert.Equal(new[] { "Gezi", "Veliler" }, Contacts.GetLabels());
        }

        [Fact]
        public void DuzenleAddsAndDeletesASavedStudentsPhones()
        {
            _server.SignInAsNewSchool();
            Students.Create(NewStudent(StandInServer.NewClassroom(5, "A"), 1, Phone(ContactType.Mother, "5321112233")));

            // As the user does in Düzenle: type the father's phone in the empty row, press the
            // mother's Sil and save.
            using (var form = new frmNewStudent(Students.GetList().Single()))
            {
                form.Show();
                // The saved mother's phone stays at row 0 and the new father's row is appended
                // after it.
                form.gvContact.Rows.Add(0, "5324445566", ContactType.Father.Id);
                // A click on the Delete column of row 0 therefore removes the mother's phone.
                StandInServer.Call(form, "gvContact_CellClick", null, new DataGridViewCellEventArgs(form.gvContact.Columns["Delete"].Index, 0));
                StandInServer.Call(form, "btnNew_Click", null, EventArgs.Empty);
            }

            var student = Students.GetList().Single();
            Assert.Equal(new[] { null, "5324445566" }, new[] { student.MotherPhone, student.FatherPhone });
        }

        [Fact]
        public void NewClassOffersOnlyTheGradesOfTheLicencesLevels()
        {
            // A new school's licence has primary and secondary school only.
            _server.SignInAsNewSchool();
            using (var form = new frmNewClass())
            {
                // The form is never shown, so the grades must be set when it is constructed; the
                // sequences are compared item by item.
                Assert.Equal(Enumerable.Range(1, 8), (List<int>)((ComboBox)Field(form, "cmbGrade")).DataSource);
            }
        }

        /// <summary>
        /// With no contacts given, the command carries an empty list, not null.
        /// </summary>
        private static CreateStudentCommand NewStudent(ClassroomModel classroom, int number, params Contact[] contacts)
        {
            return new CreateStudentCommand
            {
                FirstName = "Ali", LastName = "Yılmaz", ClassroomId = classroom.Id, StudentNumber = number,
                Source = SourceTypes.Single, Contacts = contacts.ToList()
            };
        }

        private static Contact Phone(ContactType type, string phone)
        {
            return new Contact { Phone = phone, ContactType = type.Id, FirstName = "Ali", LastName = "Yılmaz", UseForSms = true };
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a mistyped field name fails here with a
        /// NullReferenceException.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
