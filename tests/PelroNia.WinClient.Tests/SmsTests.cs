using System;
using System.Linq;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Exam;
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
        internal static StudentOpticalForm EvaluatedForm()
        {
            var key = new AnswerKeyOpticalForm('A', null);
            foreach (var (lesson, answers) in new[] { ("Türkçe", "ABCDA"), ("Matematik", "CCCCC") })
            {
                var section = new AnswerKeyOpticalFormSection(1, lesson, 5, 0, 1);
                section.AddAnswers(answers.Select((c, i) => new AnswerKeyQuestionAnswer(i + 1, c)));
                key.AddSection(section);
            }

            var form = new StudentOpticalForm('A')
            {
                StudentFirstName = "Ali", StudentLastName = "Kaya", ExamName = "DENEME 1", ExamDate = new DateTime(2026, 3, 5),
                Orders = new[] { new StudentOrder { Name = "NET", GeneralOrder = 3 } }
            };
            form.SetFromScanOutput(new ScanOutput("ABC..CCAAA", 0, 12, 'A'), key);
            form.Evaluate(0, null);
            return form;
        }

        [Fact]
        public void AnExamResultMessageIsMadeFromTheTemplateOfTheFormsLessons()
        {
            var form = EvaluatedForm();

            var template = TemplateService.GetTemplate(form.Sections, new ExamTypeModel { Name = "LGS" });
            var message = TemplateService.Apply(template, form);

            Assert.Equal("Sayın Veli, öğrencimiz Ali Kaya 05.03.2026 tarihinde yapılan DENEME 1 değerlendirmesinden TRK:3, MAT:2, NET yaparak  50 puan %50 basari ile okulumuzda 3. olmuştur.", message);
            Assert.StartsWith("{AD}, {SOYAD}, {TARİH}, {SINAV}, {TRK}, {MAT}, {PUAN}, {BASARI}, {SIRA} alanları dinamik", TemplateService.GenerateInfoMessage(template));
            // 163 characters take two messages' credit.
            Assert.Equal(2, new SmsCreditCalculator().Calculate(message));
            Assert.Equal(3, new SmsCreditCalculator().Calculate(new[] { message, message.Substring(0, 159) }));
        }

        [Theory]
        [InlineData(1, "LGS", "değerlendirmesinden {SORUSAYISI} sorudan {DOĞRU} doğru yaparak  {PUAN} puan")]
        [InlineData(2, "AYT", "değerlendirmesinden TRK:{TRK}, NET yaparak  SÖZ:{SÖZ}, SAY:{SAY}, EA:{EA}  puan")]
        public void TheTemplateCountsASingleLessonsAnswersAndGivesAytItsThreeScores(int sections, string examType, string part)
        {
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
            server.SignIn("okul@okul.example", "okul123");
        }

        [Fact]
        public void ExamResultsAreSentChargedAndListedAndABatchOverTheBalanceIsRefused()
        {
            var form = SmsTests.EvaluatedForm();
            var row = new ExamResultSms(form, new Contact { Phone = "5321112233", ContactType = ContactType.Mother.Id });
            var body = TemplateService.Apply(TemplateService.GetTemplate(form.Sections, new ExamTypeModel { Name = "LGS" }), form);
            var message = new SmsMessage { Phone = row.Phone, Subject = "SINAV SONUC", Body = body };
            var balance = Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance;

            Assert.True(Singleton<SmsService>.Instance.SendSms(new SendSmsCommand { Messages = new[] { message } }).IsSuccess);
            var sent = Singleton<SmsService>.Instance.GetUserSmsList().Last();
            Assert.Equal(("5321112233", body, 2, SmsStatus.Sent), (sent.Phone, sent.Body, sent.Credit, sent.Status));
            Assert.Equal(balance - 2, Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance);

            // Each message takes two credits: the balance pays for one message fewer than this.
            var refused = Singleton<SmsService>.Instance.SendSms(new SendSmsCommand { Messages = Enumerable.Repeat(message, balance / 2) });
            Assert.Equal((false, "InsufficientSmsBalance"), (refused.IsSuccess, refused.Message));
            Assert.Equal(balance - 2, Singleton<UserService>.Instance.GetCurrentUserInfo().SmsBalance);
        }
    }
}
