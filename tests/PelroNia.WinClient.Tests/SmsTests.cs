/*
 * Builds an evaluated student form with two five-question lessons and checks the SMS text made
 * from it: the template that the lessons and exam type select, its filled-in fields and its credit
 * count. The server tests then send messages and check the charging and the refusal of a batch
 * over the balance. They also check the select-all header of a contact grid, and that the exam
 * result window sends each ticked contact their own student's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Controls;
using PelroNia.WinClient.Forms.Sms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Sms;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    public class SmsTests
    {
        /// <summary>
        /// Türkçe 3 of 5 right with 2 blank, Matematik 2 of 5 right: net 5, 50 percent.
        /// </summary>
        internal static StudentOpticalForm EvaluatedForm(string marks = "ABC..CCAAA")
        {
            // Booklet A's key: Türkçe ABCDA and Matematik CCCCC, five questions each.
            var key = new AnswerKeyOpticalForm('A', null);
            foreach (var (lesson, answers) in new[] { ("Türkçe", "ABCDA"), ("Matematik", "CCCCC") })
            {
                var section = new AnswerKeyOpticalFormSection(1, lesson, 5, 0, 1);
                section.AddAnswers(answers.Select((c, i) => new AnswerKeyQuestionAnswer(i + 1, c)));
                key.AddSection(section);
            }

            // Orders sets the general rank that the message prints as 3.
            var form = new StudentOpticalForm('A')
            {
                StudentFirstName = "Ali", StudentLastName = "Kaya", ExamName = "DENEME 1", ExamDate = new DateTime(2026, 3, 5),
                Orders = new[] { new StudentOrder { Name = "NET", GeneralOrder = 3 } }
            };
            // The ten marks split five per lesson: ABC.. against ABCDA and CCAAA against CCCCC.
            form.SetFromScanOutput(new ScanOutput(marks, 0, 12, 'A'), key);
            // The form is scored before it is returned, so callers get counts and nets ready for
            // the template.
            form.Evaluate(0, null);
            return form;
        }

        [Fact]
        public void AnExamResultMessageIsMadeFromTheTemplateOfTheFormsLessons()
        {
            var form = EvaluatedForm();

            // The sections' lesson names choose the per-lesson fields, and the exam type chooses
            // the score part.
            var template = TemplateService.GetTemplate(form.Sections, new ExamTypeModel { Name = "LGS" });
            var message = TemplateService.Apply(template, form);

            // The fields are filled from the form: name, date as day.month.year, exam name,
            // per-lesson right counts, score, success rate, and the rank taken from Orders.
            Assert.Equal("Sayın Veli, öğrencimiz Ali Kaya 05.03.2026 tarihinde yapılan DENEME 1 değerlendirmesinden TRK:3, MAT:2, NET yaparak  50 puan %50 basari ile okulumuzda 3. olmuştur.", message);
            Assert.StartsWith("{AD}, {SOYAD}, {TARİH}, {SINAV}, {TRK}, {MAT}, {PUAN}, {BASARI}, {SIRA} alanları dinamik", TemplateService.GenerateInfoMessage(template));
            // 163 characters take two messages' credit.
            Assert.Equal(2, new SmsCreditCalculator().Calculate(message));
            // The 159-character piece fits in one credit, so the two messages cost 2 + 1 = 3.
            Assert.Equal(3, new SmsCreditCalculator().Calculate(new[] { message, message.Substring(0, 159) }));
        }

        [Theory]
        [InlineData(1, "LGS", "değerlendirmesinden {SORUSAYISI} sorudan {DOĞRU} doğru yaparak  {PUAN} puan")]
        [InlineData(2, "AYT", "değerlendirmesinden TRK:{TRK}, NET yaparak  SÖZ:{SÖZ}, SAY:{SAY}, EA:{EA}  puan")]
        public void TheTemplateCountsASingleLessonsAnswersAndGivesAytItsThreeScores(int sections, string examType, string part)
        {
            // With one lesson under LGS the template counts questions and right answers; with two
            // lessons under AYT the unknown lesson is dropped and the three AYT scores appear.
            var form = EvaluatedForm();
            // A lesson the template does not know is left out.
            form.Sections[1].LessonName = "Felsefe";

            Assert.Contains(part, TemplateService.GetTemplate(form.Sections.Take(sections).ToList(), new ExamTypeModel { Name = examType }));
        }
    }

    [Collection("server")]
    public class SmsSendingTests
    {
        public SmsSendingTests(StandInServer server)
        {
            // xUnit makes a new instance for each test, so every test starts signed in as this
            // school.
            server.SignIn("okul@okul.example", "okul123");
        }

        [Fact]
        public void ExamResultsAreSentChargedAndListedAndABatchOverTheBalanceIsRefused()
        {
            var form = SmsTests.EvaluatedForm();
            // A mother's contact; row.Phone gives the number the message goes to.
            var row = new ExamResultSms(form, new Contact { Phone = "5321112233", ContactType = ContactType.Mother.Id });
            var body = TemplateService.Apply(TemplateService.GetTemplate(form.Sections, new ExamTypeModel { Name = "LGS" }), form);
            var message = new SmsMessage { Phone = row.Phone, Subject = "SINAV SONUC", Body = body };
            var balance = Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance;

            // The body is the same 163-character text as above, so it is charged 2 credits.
            Assert.True(Singleton<SmsService>.Instance.SendSms(new SendSmsCommand { Messages = new[] { message } }).IsSuccess);
            // The newest entry in the user's SMS list is the one just sent.
            var sent = Singleton<SmsService>.Instance.GetUserSmsList().Last();
            Assert.Equal(("5321112233", body, 2, SmsStatus.Sent), (sent.Phone, sent.Body, sent.Credit, sent.Status));
            Assert.Equal(balance - 2, Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance);

            // Each message takes two credits: the balance pays for one message fewer than this.
            var refused = Singleton<SmsService>.Instance.SendSms(new SendSmsCommand { Messages = Enumerable.Repeat(message, balance / 2) });
            Assert.Equal((false, "InsufficientSmsBalance"), (refused.IsSuccess, refused.Message));
            // A refused batch charges nothing.
            Assert.Equal(balance - 2, Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance);
        }

        [Fact]
        public void TheSelectHeaderOfAContactGridCountsARowNotTickedYetAsUnticked()
        {
            using (var form = new Form())
            {
                var header = new DatagridViewCheckBoxHeaderCell();
                var grid = new DataGridView { Dock = DockStyle.Fill };
                grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderCell = header });
                // Two rows whose check values start unset.
                grid.Rows.Add(2);
                form.Controls.Add(grid);
                form.Show();
                // Painted, the header follows the grid's values.
                grid.Refresh();

                grid[0, 0].Value = true;
                // One row ticked and one never set: the header reads mixed, so the unset row
                // counts as unticked.
                Assert.True(header.CheckBoxState.IsExactMixed());
            }
        }

        [Fact]
        public void TheExamResultWindowSendsEachTickedContactItsStudentsOwnResult()
        {
            // A random suffix keeps this run's classroom, student numbers and exam name apart from
            // others on the shared server.
            var number = new Random().Next(1000, 100000);
            var classroom = StandInServer.NewClassroom(8, "S" + number);
            // Ali's father is not marked for SMS and gets no row; both of Can's contacts are
            // marked.
            foreach (var (offset, name, contacts) in new[]
            {
                (0, "Ali", new[] { new Contact { Phone = "5320000001", ContactType = ContactType.Mother.Id, UseForSms = true }, new Contact { Phone = "5320000002", ContactType = ContactType.Father.Id } }),
                (1, "Can", new[] { new Contact { Phone = "5320000003", ContactType = ContactType.Mother.Id, UseForSms = true }, new Contact { Phone = "5320000004", ContactType = ContactType.Father.Id, UseForSms = true } })
            })
            {
                Singleton<StudentService>.Instance.Create(new CreateStudentCommand
                {
                    FirstName = name, LastName = "Kaya", ClassroomId = classroom.Id, StudentNumber = number + offset, Source = SourceTypes.Single, Contacts = contacts.ToList()
                });
            }

            var exams = Singleton<ExamService>.Instance;
            // An LGS exam: the template gives the score, not AYT's three.
            Assert.True(exams.Create(new CreateExamCommand { Name = "DENEME " + number, ExamTypeId = 2, ExamDate = new DateTime(2026, 3, 5), AnswerKeyOpticalForms = new List<AnswerKeyOpticalForm>() }).IsSuccess);
            var exam = exams.GetList().Single(e => e.Name == "DENEME " + number);
            StudentOpticalForm Scored(int offset, string name, string marks)
            {
                var form = SmsTests.EvaluatedForm(marks);
                form.StudentFirstName = name;
                form.ExamId = exam.Id;
                // Links the form to the student made above, found by number.
                form.StudentId = Singleton<StudentService>.Instance.GetList().Single(s => s.StudentNumber == number + offset).Id;
                return form;
            }

            // Ali: net 5, 50 percent; Can: every answer right.
            var forms = new[] { Scored(0, "Ali", "ABC..CCAAA"), Scored(1, "Can", "ABCDACCCCC") };
            Assert.True(Singleton<OpticalFormService>.Instance.Save(forms).IsSuccess);
            // Context.User holds the client's copy of the balance; both it and the server's
            // balance are checked at the end.
            var balance = Context.User.SmsBalance;
            // Counts the messages listed before sending, so that only the new ones are compared.
            var before = Singleton<SmsService>.Instance.GetUserSmsList().Count;

            var boxes = new List<string>();
            // boxes collects the texts of the message boxes shown in this scope, compared at the
            // end.
            using (StandInServer.CloseMessageBoxes(boxes))
            using (var form = new frmExamResultSms())
            {
                form.Show();
                var send = (Button)form.Controls.Find("btnSend", true).Single();
                // Pressing Send before an exam is chosen gives the ChooseExam message and sends
                // nothing.
                send.PerformClick();
                var cbExam = (ComboBox)form.Controls.Find("cbExam", true).Single();
                cbExam.SelectedItem = cbExam.Items.Cast<ExamModel>().Single(e => e.Id == exam.Id);
                var grid = (DataGridView)form.Controls.Find("dgvSms", true).Single();
                Assert.Equal(new[] { "Ali Anne 5320000001", "Can Anne 5320000003", "Can Baba 5320000004" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells["colFirstName"].Value} {r.Cells["colContactType"].Value} {r.Cells["colPhone"].Value}"));
                // Unticks Can's father, so only two messages go out.
                grid.Rows[2].Cells["colSelect"].Value = false;
                send.PerformClick();
                form.Close();
            }

            var sent = Singleton<SmsService>.Instance.GetUserSmsList().Skip(before).ToList();
            // Each body carries its own student's counts, score and rank. The ranks 2 and 1 come
            // from the saved results rather than the 3 set in EvaluatedForm, and the exam name is
            // the form's DENEME 1.
            Assert.Equal(new[]
            {
                ("5320000001", "Sayın Veli, öğrencimiz Ali Kaya 05.03.2026 tarihinde yapılan DENEME 1 değerlendirmesinden TRK:3, MAT:2, NET yaparak  50 puan %50 basari ile okulumuzda 2. olmuştur."),
                ("5320000003", "Sayın Veli, öğrencimiz Can Kaya 05.03.2026 tarihinde yapılan DENEME 1 değerlendirmesinden TRK:5, MAT:5, NET yaparak  100 puan %100 basari ile okulumuzda 1. olmuştur.")
            }, sent.Select(s => (s.Phone, s.Body)));
            // Two messages of two credits each: 4 is taken from both the local and the server
            // balance.
            Assert.Equal((balance - 4, balance - 4), (Context.User.SmsBalance, Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance));
            // First the warning from the early Send, then the success message after sending.
            Assert.Equal(new[] { MB.GetValue("ChooseExam"), MB.GetValue("SuccessMessage") }, boxes);
        }
    }
}
