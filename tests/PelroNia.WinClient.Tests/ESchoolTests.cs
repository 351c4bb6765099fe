/*
 * Tests the e-school import and absence flows without the portal's pages. Page loads are simulated
 * by invoking each browser's private `EOkulBrowser_DocumentCompleted` through reflection, browser
 * callbacks are raised directly, and form handlers are called by name through
 * `StandInServer.Call`. `ESchoolTests` checks class-name parsing and that each browser's actions
 * run only its own steps. `ESchoolServerTests` receives the shared `StandInServer` fixture, signs
 * in at the start of each test and checks what the server holds after an import is saved or
 * absence messages are sent. Message boxes are captured into lists with `CloseMessageBoxes`, so
 * their texts can be asserted after the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PelroNia.WinClient.Forms.Sms.ESchool;
using PelroNia.WinClient.Forms.Sms.ESchool.Actions;
using PelroNia.WinClient.Forms.Student;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Sms;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    /// <summary>
    /// The e-school flows without the portal's pages, which need Internet Explorer's engine. In the
    /// server's collection, so that no other test makes windows at the same time.
    /// </summary>
    [Collection("server")]
    public class ESchoolTests
    {
        /// <summary>
        /// Covers parsing and key equality only; no browser or server is involved.
        /// </summary>
        [Fact]
        public void PortalClassNamesAreParsedAndComparedByKey()
        {
            // The outer spaces and the spaces around the slash are trimmed, and the key joins
            // grade and branch with a bare slash, then adds the department in parentheses.
            var withDepartment = ClassInfo.Parse(" 10. Sınıf / B (Fen Bilimleri) ");
            Assert.Equal(("10. Sınıf", "B", "Fen Bilimleri", "10. Sınıf/B (Fen Bilimleri)"),
                (withDepartment.Grade, withDepartment.Branch, withDepartment.Department, withDepartment.Key));
            // The leading word before the grade number is dropped, and a "(-)" department becomes
            // empty, so the key has no parentheses at all.
            var noDepartment = ClassInfo.Parse("Anasınıfı 5 / A (-)");
            Assert.Equal(("5", "A", "", "5/A"), (noDepartment.Grade, noDepartment.Branch, noDepartment.Department, noDepartment.Key));

            var comparer = new ClassInfoEqualityComparer();
            // "5 / A" parses to the key "5/A", the same key as the preschool entry above, so the
            // comparer treats the two as equal.
            Assert.True(comparer.Equals(noDepartment, ClassInfo.Parse("5 / A")));
            Assert.False(comparer.Equals(noDepartment, withDepartment));
            // Comparing with null must return false rather than throw.
            Assert.False(comparer.Equals(noDepartment, null));
        }

        [Fact]
        public void EachBrowserRunsItsOwnStepsAndTheImportCompletesOnce()
        {
            // Starts directly at the contact step with contact fetching turned off, so the first
            // page load should skip that step and complete.
            using (var eschool = new ESchool { FetchContacts = false, CurrentStep = Step.FetchingContacts })
            {
                // Each raised event's list is collected, so the number of entries shows how many
                // times the completion ran.
                var raised = new List<List<StudentInfo>>();
                eschool.StudentsFetched += (sender, e) => raised.Add(e.Students);
                // Without contacts the contact step is skipped, and the completion runs at once.
                PageLoaded(eschool);
                // A second page load must not raise the event again; `Single()` below fails if it
                // did.
                PageLoaded(eschool);
                // `Same` checks that the event carries the browser's own `Students` list instance,
                // not another list.
                Assert.Same(eschool.Students, raised.Single());
                // The absence action belongs to the absence browser's steps, so running it on the
                // import browser throws.
                Assert.Throws<NotSupportedException>(() => new FetchingAbsenceInfoAction().Execute(eschool));
            }

            // The absence-screen browser, started at its period-selection step.
            using (var browser = new BrowserWrapper { CurrentStep = Step.PeriodSelection })
            {
                // The periods are set directly, so the page load has a list to report.
                browser.Periods = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(3, "3. Dilim") };
                PeriodFetchedArgs fetched = null;
                browser.PeriodsFetched += (sender, e) => fetched = e;
                // At the period-selection step the page load raises `PeriodsFetched` with the
                // browser's `Periods` list.
                PageLoaded(browser);
                Assert.Same(browser.Periods, fetched.Periods);
                // The import's own steps have no page of the absence screen.
                Assert.Throws<NotSupportedException>(() => new FetchContactAction().Execute(browser));
            }
        }

        /// <summary>
        /// Both browser types have a private handler with this name. A null sender and null event
        /// arguments are passed, so the handler must not read them. If the method were absent,
        /// `GetMethod` would return null and the call would throw.
        /// </summary>
        private static void PageLoaded(object browser)
        {
            browser.GetType().GetMethod("EOkulBrowser_DocumentCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(browser, new object[] { null, null });
        }
    }

    /// <summary>
    /// Shares the "server" collection with the other server tests, so tests that sign in as
    /// different users never run at the same time.
    /// </summary>
    [Collection("server")]
    public class ESchoolServerTests
    {
        /// <summary>
        /// The server fixture that xUnit shares across the collection. Sign-ins through it change
        /// the client's current user for every service.
        /// </summary>
        private readonly StandInServer _server;

        /// <summary>
        /// xUnit passes the collection's single fixture instance to each test class.
        /// </summary>
        public ESchoolServerTests(StandInServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Expects three saved students: the new 7, the 9/E 12 replacing the old one, and the 5/E
        /// 12 left untouched. The row with no class and the row whose number is cleared are not
        /// saved.
        /// </summary>
        [Fact]
        public void ImportedStudentsAreSavedInTheirClassesReplacingThoseWithTheSameNumber()
        {
            // A new school starts with no students, so the list read at the end holds only this
            // test's records.
            _server.SignInAsNewSchool();
            var classroom = StandInServer.NewClassroom(9, "E");
            // The middle school's 12, listed first, is another student than the high school's.
            Singleton<StudentService>.Instance.Create(new CreateStudentCommand { FirstName = "Orta", LastName = "Okul", ClassroomId = StandInServer.NewClassroom(5, "E").Id, StudentNumber = 12, Source = SourceTypes.Single });
            // The record the import's student 12 in 9/E is expected to replace.
            Singleton<StudentService>.Instance.Create(new CreateStudentCommand { FirstName = "Eski", LastName = "Kayıt", ClassroomId = classroom.Id, StudentNumber = 12, Source = SourceTypes.Single });

            // Four rows: 12 replaces a record, 7 is new, 30 has no class, and 40 has its number
            // cleared in the grid below.
            var students = new List<StudentInfo>
            {
                new StudentInfo { StudentNumber = "12", Name = "Zeynep", Surname = "Ak", Class = "9/E", FatherPhone = "5321112233", MotherPhone = "5324445566" },
                new StudentInfo { StudentNumber = "7", Name = "Can", Surname = "Er", Class = "9/E" },
                new StudentInfo { StudentNumber = "30", Name = "Ada", Surname = "Su", Class = null },
                new StudentInfo { StudentNumber = "40", Name = "Ece", Surname = "Ay", Class = "9/E" }
            };
            // Collects the text of every message box the save shows.
            var boxes = new List<string>();
            // Message boxes shown inside this block are closed automatically and their texts added
            // to `boxes`.
            using (StandInServer.CloseMessageBoxes(boxes))
            using (var form = new frmESchoolSave(students))
            {
                // The form is shown so that its grid and buttons exist before handlers are called.
                form.Show();
                // As the user does: sort by name, then clear Ece's number with the Delete key.
                var grid = (DataGridView)form.Controls.Find("dgStudents", true).Single();
                // A left click on the name column's header (row index -1) sorts the grid by name,
                // as the next assertion checks.
                StandInServer.Call(form, "dgStudents_ColumnHeaderMouseClick", null, new DataGridViewCellMouseEventArgs(grid.Columns["cellName"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Assert.Equal(new[] { "Ada", "Can", "Ece", "Zeynep" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["cellName"].Value));
                // After sorting, row 2 holds the student numbered 40, which was at index 3 before.
                // The Delete key therefore clears the sorted row, not the original position.
                grid.CurrentCell = grid.Rows[2].Cells["cellStudentNumber"];
                // Calls the form's private KeyUp handler by name with the Delete key.
                StandInServer.Call(form, "dgStudents_KeyUp", null, new KeyEventArgs(Keys.Delete));
                ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick();
            }

            // Exactly one box is expected: the localized text for a successful import, with no
            // warning for the skipped rows.
            Assert.Equal(new[] { MB.GetValue("StudentsImported") }, boxes);
            // Ordering by number and then by classroom makes the order of the two students
            // numbered 12 fixed.
            var saved = Singleton<StudentService>.Instance.GetList().OrderBy(s => s.StudentNumber).ThenBy(s => s.Classroom).ToList();
            // The double spaces come from empty phone fields. Replacement works only within the
            // same class: the 5/E student 12 survives, while the old 9/E record is gone. The
            // mother and father phones from the import arrive in their matching fields.
            Assert.Equal(new[] { "7 Can 9/E  ", "12 Orta 5/E  ", "12 Zeynep 9/E 5324445566 5321112233" },
                saved.Select(s => $"{s.StudentNumber} {s.FirstName} {s.Classroom} {s.MotherPhone} {s.FatherPhone}"));
        }

        [Fact]
        public void AnImportTheLicenceRefusesKeepsTheStudentsItWouldReplace()
        {
            // A new school may keep 10 students: without the replaced 12, the 10 imported are refused.
            _server.SignInAsNewSchool();
            // Classroom 9/E, which holds both the existing student and the import.
            var classroom = StandInServer.NewClassroom(9, "E");
            // The existing student 12, with a mother's phone kept for SMS, so the test can check
            // that the phone survives too.
            Singleton<StudentService>.Instance.Create(new CreateStudentCommand
            {
                FirstName = "Eski", LastName = "Kayıt", ClassroomId = classroom.Id, StudentNumber = 12, Source = SourceTypes.Single,
                Contacts = new List<Contact> { new Contact { Phone = "5329998877", ContactType = ContactType.Mother.Id, UseForSms = true } }
            });

            var boxes = new List<string>();
            // Ten students numbered 12 to 21 from `Enumerable.Range(12, 10)`, all in 9/E. The
            // first of them would replace the existing 12.
            using (StandInServer.CloseMessageBoxes(boxes))
            using (var form = new frmESchoolSave(Enumerable.Range(12, 10).Select(n => new StudentInfo { StudentNumber = n.ToString(), Name = "Yeni", Surname = "Ad", Class = "9/E" }).ToList()))
            {
                form.Show();
                ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick();
            }

            // Only the licence-limit box appears; `Single` also rules out a success message.
            Assert.StartsWith("En fazla 10 adet ogrenci", boxes.Single());
            // The refused import must not have deleted the record it would replace, so exactly one
            // student remains.
            var kept = Singleton<StudentService>.Instance.GetList().Single();
            // The remaining record keeps its name, class and mother's phone.
            Assert.Equal("12 Eski 9/E 5329998877", $"{kept.StudentNumber} {kept.FirstName} {kept.Classroom} {kept.MotherPhone}");
        }

        [Fact]
        public void AbsencesAreSentToTheParentsPhonesKeptForSms()
        {
            // Uses an existing school account rather than a new one, so records from earlier runs
            // can already be there.
            _server.SignIn("okul@okul.example", "okul123");
            // The random number is used both as the student number and in the class branch, so
            // repeated runs on the same account do not collide.
            var number = new Random().Next(1000, 100000);
            var classroom = StandInServer.NewClassroom(6, "D" + number);
            // The mother's phone is marked for SMS and the father's is not, so only one message
            // should go out.
            Singleton<StudentService>.Instance.Create(new CreateStudentCommand
            {
                FirstName = "Elif", LastName = "Taş", ClassroomId = classroom.Id, StudentNumber = number, Source = SourceTypes.Single,
                Contacts = new List<Contact>
                {
                    new Contact { Phone = "5329998877", ContactType = ContactType.Mother.Id, UseForSms = true },
                    new Contact { Phone = "5321110000", ContactType = ContactType.Father.Id, UseForSms = false }
                }
            });
            // The balance and the count of sent messages are read first, so the later assertions
            // look only at the change.
            var balance = Context.User.SmsBalance;
            var sms = Singleton<SmsService>.Instance.GetUserSmsList().Count;
            // As the program runs: in Turkish, where Mono's registry lacks the browser's key until
            // the program makes it.
            var culture = Thread.CurrentThread.CurrentCulture;
            // The form is created and shown under the Turkish culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("tr-TR");
            // Removes the browser emulation key so the form has to create it. The `false` argument
            // keeps the call from throwing when the key is already missing.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", false);

            var boxes = new List<string>();
            using (StandInServer.CloseMessageBoxes(boxes))
            using (var form = new frmAbsenceSms())
            {
                form.Show();
                // The original culture is restored right after the form is shown, so the later
                // steps run under it.
                Thread.CurrentThread.CurrentCulture = culture;
                // Reads the form's private sign-in form through reflection, then reads that form's
                // private browser.
                var login = typeof(frmAbsenceSms).GetField("_login", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var browser = (BrowserWrapper)typeof(frmLogin).GetField("_browser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(login);
                // A failed sign-in lets the user try again.
                var signIn = ((Form)login).Controls.Find("btnLogin", true).Single();
                // Disabled here so that re-enabling it by the failure handler can be observed.
                signIn.Enabled = false;
                // Raises the failure callback directly, with a null form argument.
                browser.OnLoginFailed(new FormInitializedEventArgs(null));
                Assert.True(signIn.Enabled);
                // The records are raised with the browser at its `Fetching` step.
                browser.CurrentStep = Step.Fetching;
                // Two records: the first matches the student created above, and the test expects
                // only that one to produce a message. Its day count "4,5" uses a comma and appears
                // unchanged in the body.
                browser.OnAbsenceRecordsFetched(new List<AbsenceRecord>
                {
                    new AbsenceRecord { StudentNumber = number.ToString(), FullName = "ELİF TAŞ", AbsentDayCount = "4,5" },
                    new AbsenceRecord { StudentNumber = "1", FullName = "BAŞKA OKUL", AbsentDayCount = "2" }
                });
                ((Button)form.Controls.Find("btnSend", true).Single()).PerformClick();
                // Closes the form inside the block, before it is disposed.
                form.Close();
            }

            // `Skip(sms)` leaves only messages sent after the count taken earlier, and `Single`
            // requires exactly one.
            var sent = Singleton<SmsService>.Instance.GetUserSmsList().Skip(sms).Single();
            // Sent to the mother's phone only, because the father's contact is not used for SMS.
            // The expected body keeps the double space before "toplam".
            Assert.Equal(("5329998877", "VELI BILGI", "Sayin Veli,velisi oldugunuz ELİF TAŞ ogrencimizin  toplam 4,5 gun kadar devamsizligi bulunmaktadir.Bilginize"),
                (sent.Phone, sent.Subject, sent.Body));
            // One message costs one credit, and both the cached user and the server's user info
            // must show the new balance.
            Assert.Equal((balance - 1, balance - 1), (Context.User.SmsBalance, Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance));
            // Besides the failed sign-in, only marking the students on the portal, which needs its
            // page, is refused.
            Assert.Equal(2, boxes.Count);
            // The first box is the failed sign-in's text; the second comes from the send.
            Assert.Equal("Hatalı giriş.Lütfen giriş bilgilerinizi kontrol ediniz", boxes[0]);
        }
    }
}
