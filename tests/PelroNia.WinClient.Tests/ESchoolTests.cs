using System;
using System.Collections.Generic;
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
        [Fact]
        public void PortalClassNamesAreParsedAndComparedByKey()
        {
            var withDepartment = ClassInfo.Parse(" 10. Sınıf / B (Fen Bilimleri) ");
            Assert.Equal(("10. Sınıf", "B", "Fen Bilimleri", "10. Sınıf/B (Fen Bilimleri)"),
                (withDepartment.Grade, withDepartment.Branch, withDepartment.Department, withDepartment.Key));
            var noDepartment = ClassInfo.Parse("Anasınıfı 5 / A (-)");
            Assert.Equal(("5", "A", "", "5/A"), (noDepartment.Grade, noDepartment.Branch, noDepartment.Department, noDepartment.Key));

            var comparer = new ClassInfoEqualityComparer();
            Assert.True(comparer.Equals(noDepartment, ClassInfo.Parse("5 / A")));
            Assert.False(comparer.Equals(noDepartment, withDepartment));
            Assert.False(comparer.Equals(noDepartment, null));
        }

        [Fact]
        public void EachBrowserRunsItsOwnStepsAndTheImportCompletesOnce()
        {
            using (var eschool = new ESchool { FetchContacts = false, CurrentStep = Step.FetchingContacts })
            {
                var raised = new List<List<StudentInfo>>();
                eschool.StudentsFetched += (sender, e) => raised.Add(e.Students);
                // Without contacts the contact step is skipped, and the completion runs at once.
                PageLoaded(eschool);
                PageLoaded(eschool);
                Assert.Same(eschool.Students, raised.Single());
                Assert.Throws<NotSupportedException>(() => new FetchingAbsenceInfoAction().Execute(eschool));
            }

            using (var browser = new BrowserWrapper { CurrentStep = Step.PeriodSelection })
            {
                browser.Periods = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(3, "3. Dilim") };
                PeriodFetchedArgs fetched = null;
                browser.PeriodsFetched += (sender, e) => fetched = e;
                PageLoaded(browser);
                Assert.Same(browser.Periods, fetched.Periods);
                // The import's own steps have no page of the absence screen.
                Assert.Throws<NotSupportedException>(() => new FetchContactAction().Execute(browser));
            }
        }

        private static void PageLoaded(object browser)
        {
            browser.GetType().GetMethod("EOkulBrowser_DocumentCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(browser, new object[] { null, null });
        }
    }

    [Collection("server")]
    public class ESchoolServerTests
    {
        private readonly StandInServer _server;

        public ESchoolServerTests(StandInServer server)
        {
            _server = server;
        }

        [Fact]
        public void ImportedStudentsAreSavedInTheirClassesReplacingThoseWithTheSameNumber()
        {
            _server.SignInAsNewSchool();
            var classroom = StandInServer.NewClassroom(9, "E");
            Singleton<StudentService>.Instance.Create(new CreateStudentCommand { FirstName = "Eski", LastName = "Kayıt", ClassroomId = classroom.Id, StudentNumber = 12, Source = SourceTypes.Single });

            var students = new List<StudentInfo>
            {
                new StudentInfo { StudentNumber = "12", Name = "Zeynep", Surname = "Ak", Class = "9/E", FatherPhone = "5321112233", MotherPhone = "5324445566" },
                new StudentInfo { StudentNumber = "7", Name = "Can", Surname = "Er", Class = "9/E" },
                new StudentInfo { StudentNumber = "30", Name = "Ada", Surname = "Su", Class = null }
            };
            var boxes = new List<string>();
            using (StandInServer.CloseMessageBoxes(boxes))
            using (var form = new frmESchoolSave(students))
            {
                form.Show();
                ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick();
            }

            Assert.Equal(new[] { MB.GetValue("StudentsImported") }, boxes);
            var saved = Singleton<StudentService>.Instance.GetList().OrderBy(s => s.StudentNumber).ToList();
            Assert.Equal(new[] { "7 Can 9/E  ", "12 Zeynep 9/E 5324445566 5321112233" },
                saved.Select(s => $"{s.StudentNumber} {s.FirstName} {s.Classroom} {s.MotherPhone} {s.FatherPhone}"));
        }

        [Fact]
        public void AbsencesAreSentToTheParentsPhonesKeptForSms()
        {
            _server.SignIn("okul@okul.example", "okul123");
            var number = new Random().Next(1000, 100000);
            var classroom = StandInServer.NewClassroom(6, "D" + number);
            Singleton<StudentService>.Instance.Create(new CreateStudentCommand
            {
                FirstName = "Elif", LastName = "Taş", ClassroomId = classroom.Id, StudentNumber = number, Source = SourceTypes.Single,
                Contacts = new List<Contact>
                {
                    new Contact { Phone = "5329998877", ContactType = ContactType.Mother.Id, UseForSms = true },
                    new Contact { Phone = "5321110000", ContactType = ContactType.Father.Id, UseForSms = false }
                }
            });
            var balance = Context.User.SmsBalance;
            var sms = Singleton<SmsService>.Instance.GetUserSmsList().Count;
            // The portal's registry key for the browser, as Internet Explorer leaves it.
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION").Dispose();

            var boxes = new List<string>();
            using (StandInServer.CloseMessageBoxes(boxes))
            using (var form = new frmAbsenceSms())
            {
                form.Show();
                var login = typeof(frmAbsenceSms).GetField("_login", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var browser = (BrowserWrapper)typeof(frmLogin).GetField("_browser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(login);
                browser.CurrentStep = Step.Fetching;
                browser.OnAbsenceRecordsFetched(new List<AbsenceRecord>
                {
                    new AbsenceRecord { StudentNumber = number.ToString(), FullName = "ELİF TAŞ", AbsentDayCount = "4,5" },
                    new AbsenceRecord { StudentNumber = "1", FullName = "BAŞKA OKUL", AbsentDayCount = "2" }
                });
                ((Button)form.Controls.Find("btnSend", true).Single()).PerformClick();
                form.Close();
            }

            var sent = Singleton<SmsService>.Instance.GetUserSmsList().Skip(sms).Single();
            Assert.Equal(("5329998877", "VELI BILGI", "Sayin Veli,velisi oldugunuz ELİF TAŞ ogrencimizin  toplam 4,5 gun kadar devamsizligi bulunmaktadir.Bilginize"),
                (sent.Phone, sent.Subject, sent.Body));
            Assert.Equal((balance - 1, balance - 1), (Context.User.SmsBalance, Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance));
            // Marking the students on the portal needs its page.
            Assert.Single(boxes);
        }
    }
}
