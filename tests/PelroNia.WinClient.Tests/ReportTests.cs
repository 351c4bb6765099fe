using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.Optic.Score;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Forms.Report;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.City;
using PelroNia.WinClient.Services.Evaluate;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Report;
using PelroNia.WinClient.Services.Report.QuestionAnalysisReport;
using PelroNia.WinClient.Services.Report.ResultListReport;
using PelroNia.WinClient.Services.Report.SchoolExamReports;
using PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport;
using PelroNia.WinClient.Services.SchoolResult;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    /// <summary>
    /// An exam with forms of two classrooms, scored with the Optic library and stored as the
    /// scanning stores them: the statistics, orders and joins the server computes, the report
    /// models built from them and the text exports.
    /// </summary>
    [Collection("server")]
    public class ReportTests
    {
        /// <summary>
        /// These ids are passed as the exam type of each created exam.
        /// </summary>
        private const int Lgs = 2, Tyt = 3, Ayt = 4;
        private static readonly Random Random = new Random();
        private readonly StandInServer _server;

        public ReportTests(StandInServer server)
        {
            _server = server;
        }

        private static OpticalFormService Forms => Singleton<OpticalFormService>.Instance;

        /// <summary>
        /// An exam whose key has the lessons given as name:answers, each block as long as its key.
        /// </summary>
        private static ExamModel Exam(int examTypeId, bool shared, ScoreFormula formula, params string[] lessons)
        {
            // The key carries the one formula, so saved forms are scored by it.
            var key = new AnswerKeyOpticalForm('A', new List<ScoreFormula> { formula });
            foreach (var lesson in lessons.Select(l => l.Split(':')))
            {
                // Each lesson becomes a section with as many rows as it has answers, in part 0,
                // ordered after the sections already added. For example, "Türkçe:ABCD" gives four
                // rows keyed A to D.
                var section = new AnswerKeyOpticalFormSection(1, lesson[0], lesson[1].Length, 0, key.Sections.Count + 1);
                section.AddAnswers(lesson[1].Select((a, i) => new AnswerKeyQuestionAnswer(i + 1, a)));
                key.AddSection(section);
            }

            // The random suffix makes the name unique, so the exam can be found again by name with
            // Single.
            var name = "RAPOR " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var exams = Singleton<ExamService>.Instance;
            // Every exam cancels one correct answer per three wrong ones and uses booklet type 1
            // with format 1, which gives only booklet A.
            Assert.True(exams.Create(new CreateExamCommand
            {
                Name = name, ExamTypeId = examTypeId, ExamDate = new DateTime(2026, 4, 2), IncorrectEliminationRate = 3,
                AnswerFormFormat = 1, ExamBookletTypeId = 1, Shared = shared, AnswerKeyOpticalForms = new List<AnswerKeyOpticalForm> { key }
            }).IsSuccess);
            return exams.GetList().Single(e => e.Name == name);
        }

        /// <summary>
        /// Reads the marks on the exam's key and scores them as the scanning does, then stores it.
        /// </summary>
        private static StudentOpticalForm Save(ExamModel exam, int classroomId, int studentId, string marks, int grade = 8)
        {
            // The key is read back from the server, so forms are scored with what was stored
            // rather than with a local key object.
            var key = Forms.GetAnswerKeyOpticalForms(exam.Id).Single();
            var form = new StudentOpticalForm('A')
            {
                ExamId = exam.Id, ExamName = exam.Name, ExamDate = exam.ExamDate, ClassroomId = classroomId, Classroom = $"{grade}/{(char)('A' + classroomId - 1)}",
                Grade = grade, StudentId = studentId, StudentFirstName = "Ad" + studentId % 1000, StudentLastName = "Soyad", CitizenshipIdentity = "12345678901"
            };
            // The student number on the scan is the id modulo 1000, so ids ending in 001 to 003
            // read as 1 to 3, with names "Ad1" and so on.
            form.SetFromScanOutput(new ScanOutput(marks, 0, studentId % 1000, 'A'), key);
            form.Evaluate(key.IncorrectEliminationRate, key.ScoreFormulas);
            Assert.True(Forms.Save(new[] { form }).IsSuccess);
            return form;
        }

        /// <summary>
        /// Every formula here starts from a base of 100 and adds each lesson's net times its
        /// coefficient.
        /// </summary>
        private static ScoreFormula Formula(string name, int grade, params (string, float)[] coefficients) =>
            new ScoreFormula(100, name, grade) { Coefficients = coefficients.Select(c => new LessonCoefficient(c.Item1, c.Item2)).ToList() };

        /// <summary>
        /// Türkçe ABCD and Matematik DCBA; 3 wrong answers cancel a correct one. Nets 4+4, 2.67+2
        /// and 2+3; scores 132, 118.67 and 120.
        /// </summary>
        private ExamModel ExamWithTwoClassrooms(out int firstStudentId)
        {
            _server.SignIn();
            var exam = Exam(Lgs, false, Formula("Puan (8. Sınıf)", 8, ("Türkçe", 4), ("Matematik", 4)), "Türkçe:ABCD", "Matematik:DCBA");
            // The id is a random multiple of 1000 plus 1, so the three students end in 1, 2 and 3.
            firstStudentId = Random.Next(100000, 900000) * 1000 + 1;
            Save(exam, 1, firstStudentId, "ABCDDCBA");
            Save(exam, 1, firstStudentId + 1, "ABCADC  ");
            Save(exam, 2, firstStudentId + 2, "AB  DCB ");
            return exam;
        }

        /// <summary>
        /// Statistics dictionaries are keyed by the lesson name's deterministic hash, as text.
        /// </summary>
        private static string Key(string lesson) => lesson.GetDeterministicHashCode().ToString();

        [Fact]
        public void TheServerComputesAnExamsStatisticsAndTheClientItsTotals()
        {
            var exam = ExamWithTwoClassrooms(out _);
            var statistics = Singleton<ExamStatisticsService>.Instance.Get(exam.Id);

            // Over the exam, (132 + 118.67 + 120) / 3 = 123.556. Classroom 1 averages its first
            // two students to 125.333.
            Assert.Equal(123.556f, statistics.AverageScore, 3);
            Assert.Equal(125.333f, statistics.ClassroomAverageScores[1], 3);
            Assert.Equal(new[] { 2, 1 }, new[] { statistics.ClassroomAttendanceCounts[1], statistics.ClassroomAttendanceCounts[2] });
            // Türkçe nets of 4 and 2.67 in classroom 1 average 3.333. Classroom 2's Matematik
            // result of 3 out of 4 is 75%.
            Assert.Equal(3.333f, statistics.SectionAverages[Key("Türkçe")].ClassroomNets[1], 3);
            Assert.Equal(75f, statistics.SectionAverages[Key("Matematik")].ClassroomSuccessPercents[2], 3);
            // Classroom 1: Türkçe 3.33 + Matematik 3.
            Assert.Equal(6.333f, statistics.TotalAverages.ClassroomNets[1], 3);
            // Classroom 2 has one student, with Türkçe 2 and Matematik 3.
            Assert.Equal(5f, statistics.TotalAverages.ClassroomNets[2], 3);

            Assert.Null(Singleton<ExamStatisticsService>.Instance.Get(0));
            Assert.Equal(new[] { exam.Id }, Singleton<ExamStatisticsService>.Instance.GetList(new[] { exam.Id }).Select(s => s.ExamId));
        }

        [Fact]
        public void EachReportModelIsBuiltFromTheEvaluatedFormsAndStatistics()
        {
            var exam = ExamWithTwoClassrooms(out var studentId);
            var statistics = Singleton<ExamStatisticsService>.Instance.Get(exam.Id);
            // Ordered by score, the forms are student 1 (132), student 3 (120) and student 2
            // (118.67).
            var forms = Order.Score.Apply(Forms.GetStudentOpticalFormsByExamId(exam.Id)).ToList();

            var resultList = new ResultListModel(forms, Order.Score, exam, "Hepsi", new List<string>());
            var emptyList = new ResultListModel(new List<StudentOpticalForm>(), Order.Score, exam, "8/C", new List<string>());
            // With no forms, the list still names the formula's score column "Puan" and averages
            // to a net of 0.
            Assert.Equal(new object[] { "Puan", 0f }, new object[] { emptyList.ScoreNames.Single(), emptyList.AverageList.Total.Net });
            dynamic second = resultList.List[1];
            // The second row is student 3, with a score of 120. Being alone in 8/B, this student
            // is first there and second in the school.
            Assert.Equal(new object[] { 2, 120f, 1, 2 }, new object[] { (int)second.rowOrder, (float)second.scores[0], (int)second.classroomOrder, (int)second.schoolOrder });
            var turkish = resultList.AverageList.Sections.First();
            // Türkçe averages (4 + 3 + 2) / 3 = 3 correct and (4 + 2.67 + 2) / 3 = 2.889 net,
            // which is 72.2% of 4 questions.
            Assert.Equal(new object[] { "Türkçe", 3f, 2.889f, 72.222f }, new object[] { turkish.LessonName, turkish.Correct, (float)Math.Round(turkish.Net, 3), (float)Math.Round(turkish.NetPercent, 3) });
            // The total nets of 8, 4.67 and 5 average to 5.889.
            Assert.Equal(5.889f, resultList.AverageList.Total.Net, 3);

            dynamic card = new StudentExamReportModel(forms, Order.Net, statistics).List[2];
            // The third card is student 2, whose net of 4.67 is the lowest of the three and second
            // in 8/A.
            Assert.Equal(new object[] { 3, 2 }, new object[] { (int)card.generalOrder, (int)card.classroomOrder });

            var comparison = new ClassComparisonModel(statistics, forms);
            // 8/A has 2 students, with nets of 8 and 4.67 averaging 6.333, and a top score of 132.
            Assert.Equal(new object[] { "8/A", 2, 6.333f, 132f }, new object[] { comparison.List[0].Classroom, comparison.List[0].StudentCount, (float)Math.Round(comparison.List[0].AverageNet, 3), comparison.List[0].HighestScore });

            var analysis = new QuestionAnalysisReportModel(forms, "Hepsi");
            var lastTurkish = analysis.Lessons.Single(l => l.LessonName == "Türkçe").Questions.Last();
            // Türkçe question 4 (key D) is answered correctly by student 1, with A by student 2,
            // and left blank by student 3.
            Assert.Equal(new object[] { "D", 1, 1, 1 }, new object[] { lastTurkish.CorrectAnswer, lastTurkish.CorrectCount, lastTurkish.WrongCount, lastTurkish.EmptyCount });
            // Student 3 nets 5 of 8 questions, which is 62.5% and is reported as 63.
            Assert.Equal(new object[] { 2, 5f, 63 }, new object[] { analysis.Students[1].RowNo, analysis.Students[1].NetCount, analysis.Students[1].SuccessPercent });

            var studentAnalysisModel = new StudentQuestionAnalysisReportModel(forms, "Hepsi", "Tümü");
            // Each lesson numbers its students from 1.
            Assert.All(studentAnalysisModel.Sections, s => Assert.Equal(new[] { 1, 2, 3 }, s.StudentResults.Select(r => r.RowNo)));
            var studentAnalysis = studentAnalysisModel.Sections.Last();
            // The last section is Matematik, whose nets of 4, 2 and 3 average 3. Its question 3
            // (key B) is right for two of three students, which is 66.667%.
            Assert.Equal(new object[] { 3f, 66.667f }, new object[] { studentAnalysis.Net, (float)Math.Round(studentAnalysis.Answers.ElementAt(2).SuccessPercent, 3) });

            Assert.Equal("DCBA", string.Concat(new AnswerKeyReportModel(Forms.GetAnswerKeyOpticalForms(exam.Id)).Forms[0].Sections[1].Answers.Select(a => a.Answer)));

            var history = Forms.GetStudentOpticalFormsByStudentId(studentId);
            dynamic row = new StudentReportModel(history, Singleton<ExamStatisticsService>.Instance.GetList(history.Select(f => f.ExamId))).Results.Single();
            // The student's one exam reports the exam-wide average score of 123.556 and the LGS
            // exam type.
            Assert.Equal(new object[] { 123.556f, "LGS" }, new object[] { (float)Math.Round((float)row.averageScore, 3), (string)row.examType });
        }

        [Fact]
        public void AnAytExamIsJoinedWithTheSameStudentsTytForms()
        {
            _server.SignIn();
            var tyt = Exam(Tyt, false, Formula("TYT", 12, ("Türkçe", 3)), "Türkçe:ABCD");
            var ayt = Exam(Ayt, false, Formula("AYT-SAY", 12, ("Türkçe", 2), ("Matematik", 3)), "Matematik:ABCD");
            var studentId = Random.Next(100000, 900000) * 1000;
            Save(tyt, 1, studentId, "ABCD", 12);
            // The AYT form alone has no Türkçe, so it scores 100 + 3 × 2 (Matematik A and B
            // correct) = 106.
            Assert.Equal(106f, Save(ayt, 1, studentId, "AB  ", 12).Score);
            Save(ayt, 2, studentId + 1, "ABCD", 12);

            // Only the first student has a TYT form, and the assertions below expect its Türkçe
            // section after the AYT Matematik section.
            var result = Singleton<EvaluateService>.Instance.JoinAndEvaluate(ayt.Id, tyt.Id);
            var joined = result.Forms.Single(f => f.StudentId == studentId);
            Assert.Equal(new[] { "Matematik", "Türkçe" }, joined.Sections.Select(s => s.LessonName));
            // 100 + 2 x 4 TYT Türkçe + 3 x 2 AYT Matematik.
            Assert.Equal(new object[] { 114f, 6f }, new object[] { joined.Scores["AYT-SAY"], joined.Net });
            // After the join, student 1 scores 114 against student 2's 100 + 3 × 4 = 112, so
            // student 1 ranks first.
            Assert.Equal(new[] { 1, 2 }, result.Forms.OrderBy(f => f.StudentId).Select(f => f.Orders.Single(o => o.Name == "AYT-SAY").GeneralOrder));

            var statistics = Singleton<ExamStatisticsService>.Instance.AddTotalAverages(result.ExamStatistics);
            // The classroom nets are student 1's 2 + 4 = 6 and student 2's Matematik net of 4.
            Assert.Equal(new[] { 6f, 4f }, new[] { statistics.TotalAverages.ClassroomNets[1], statistics.TotalAverages.ClassroomNets[2] });
            var averages = new AverageList(result.Forms, new[] { "Türkçe" });
            // Türkçe is listed as secondary. Its only net, 4 on the joined form, averages 2 over
            // the two forms.
            Assert.Equal(new object[] { "Matematik", 2f }, new object[] { averages.Sections.Single().LessonName, averages.SecondarySections.Single().Net });

            // On the Raporlar page, a report after the join without the TYT exam takes the AYT exam's own statistics.
            using (var host = new Form())
            {
                var report = new ucReport();
                host.Controls.Add(report);
                host.Show();
                // The control's private fields are read by name through reflection.
                T Member<T>(string name) => (T)typeof(ucReport).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
                float ClassroomNet() => Member<ExamStatistics>("_examStatistics").TotalAverages.ClassroomNets[1];
                void Filter() => StandInServer.Call(report, "GetFilteredForms");
                Member<ComboBox>("cbExam").SelectedValue = ayt.Id;
                Member<ComboBox>("cbTytExam").SelectedValue = tyt.Id;
                Filter();
                Assert.Equal(6f, ClassroomNet());
                Member<ComboBox>("cbTytExam").SelectedValue = 0;
                Filter();
                // With the TYT exam cleared, classroom 1's net is student 1's AYT Matematik net
                // alone, which is 2.
                Assert.Equal(2f, ClassroomNet());
            }
        }

        [Fact]
        public void ASharedExamGivesARankedResultPerSchoolWithItsCitiesAndDistricts()
        {
            _server.SignIn();
            var exam = Exam(Lgs, true, Formula("Puan (8. Sınıf)", 8, ("Türkçe", 4)), "Türkçe:ABCD");
            Save(exam, 1, 1, "ABCD");
            Save(exam, 2, 2, "AB  ");
            _server.SignIn("okul@okul.example", "okul123");
            Save(exam, 1, 1, "ABCA");

            _server.SignIn();
            var results = Singleton<SchoolResultService>.Instance.GetByExamId(exam.Id).OrderBy(r => r.SchoolId).ToList();
            // Ordered by school id, the default account's school comes first. It has two
            // classrooms and two students, whose Türkçe nets of 4 and 2 average 3, and it ranks
            // first.
            Assert.Equal(new object[] { "Ankara", "Çankaya", 2, 2, 3f, 1 }, new object[] { results[0].CityName, results[0].DistrictName, results[0].ClassroomCount, results[0].StudentCount, results[0].Sections[0].Net, results[0].GeneralOrder });
            // The second school's one form, "ABCA", nets 3 − 1/3 = 2.667 and scores 100 + 4 ×
            // 2.667 = 110.667. The school is first in its city and second overall. The general
            // Türkçe average over three students is (4 + 2 + 2.667) / 3 = 2.889.
            Assert.Equal(new[] { 110.667f, 2, 1, 2.667f, 2.889f }, new[] { results[1].ScoreAverage, results[1].GeneralOrder, results[1].CityOrder, results[1].Sections[0].Net, results[1].Sections[0].GeneralAverageNet }.Select(v => (float)Math.Round(v, 3)));

            var cities = Singleton<CityService>.Instance.GetCitiesBySchoolResults(results);
            // After "Hepsi", the cities of the two schools follow, Ankara and İstanbul.
            Assert.Equal(new[] { "Hepsi", "Ankara", "İstanbul" }, cities.Select(c => c.Name));
            Assert.Equal(new[] { 0, 3401 }, cities[2].Districts.Select(d => d.Id));

            var list = new SchoolExamResultListModel(results, "Hepsi", "Hepsi", exam);
            // The average lesson net of 2.833 is the mean of the two schools' nets, (3 + 2.667) /
            // 2, not the mean over the three students, which would be 2.889.
            Assert.Equal(new object[] { 2, new[] { "Türkçe" }, 3, 2.833f }, new object[] { (int)((dynamic)list.List[1]).rowOrder, list.Lessons, list.Averages.StudentCount, (float)Math.Round(list.Averages.LessonNets.Single(), 3) });
            dynamic school = new SchoolExamReportModel(results, exam).List[1];
            // The second school is the only one attending in its city and one of two overall.
            Assert.Equal(new object[] { 2.667f, 1, 2 }, new object[] { (float)Math.Round((float)school.totalNet, 3), (int)school.totalAttendedSchoolInCity, (int)school.totalAttendedSchoolInGeneral });
        }

        [Fact]
        public void TheTextExportsWriteTheFormsToTheDesktop()
        {
            var exam = ExamWithTwoClassrooms(out var studentId);
            // Ordered by student number, the rows are students 1, 2 and 3.
            var forms = Order.StudentNumber.Apply(Forms.GetStudentOpticalFormsByExamId(exam.Id)).ToList();
            var desktop = Path.Combine(Path.GetTempPath(), "pelronia-desktop");
            // The exported files are read from the folder named by XDG_DESKTOP_DIR, which is set
            // here to a temporary folder.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            var reports = Singleton<ReportService>.Instance;
            string[] Lines(string file) => File.ReadAllLines(Path.Combine(desktop, file));

            var txt = Lines(reports.ExportTxt(forms));
            Assert.Equal("Öğrenci No\tAdı\tSoyadı\tSınıf\tKitapçık\tTürkçe D\tTürkçe Y\tTürkçe Net\tMatematik D\tMatematik Y\tMatematik Net\tDoğru\tYanlış\tBoş\tNet\tPuan", txt[0]);
            Assert.Equal($"2\tAd2\tSoyad\t8/A\tA\t3\t1\t{2.67f:0.##}\t2\t0\t2\t5\t1\t2\t{4.67f:0.##}\t{118.67f:0.##}", txt[2]);

            // The third line is student 3, with each lesson's raw marks and blanks kept as spaces.
            Assert.Equal("3\tAd3 Soyad\t8/B\tA\tAB  \tDCB ", Lines(reports.ExportVoccTxt(forms))[2]);
            // The first DAT line starts with the signed-in user's id padded to six digits. It ends
            // with the citizenship number, booklet A and student 1's marks.
            Assert.Equal($"{Context.User.Id:D6}0000000112345678901AABCDDCBA", Lines(reports.ExportDat(forms))[0]);
        }
    }
}
