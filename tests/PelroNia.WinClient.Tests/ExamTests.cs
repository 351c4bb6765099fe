/*
 * Tests exams, their answer keys and coefficients, lessons, units and subjects, score formulas and
 * licence-based filtering through the singleton services against the shared server fixture. The
 * `Key` helper builds a one-section Türkçe key per booklet from a string of answers. `Create`
 * saves an exam with those keys and reads it back by name. Exam and lesson names get a random
 * suffix so that they stay unique on accounts kept across tests and runs, and most tests delete
 * what they create. Signing in switches the user for every service. The licence test swaps the
 * token and clears caches, then signs in again in `finally` so later tests see the usual account.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Windows.Forms;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.Optic.Score;
using PelroNia.WinClient.Forms.Exam;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.Lesson;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Score;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    [Collection("server")]
    public class ExamTests
    {
        /// <summary>
        /// The exam type id passed to `Create`; the detailed name asserted later ends in "LGS".
        /// </summary>
        private const int Lgs = 2;
        /// <summary>
        /// The shared fixture used to sign in as the accounts these tests need.
        /// </summary>
        private readonly StandInServer _server;

        public ExamTests(StandInServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Shorthand for the exam service singleton used by most tests.
        /// </summary>
        private static ExamService Exams => Singleton<ExamService>.Instance;

        /// <summary>
        /// Each character of `answers` becomes the answer to the question with its 1-based
        /// position, so "ABCD" gives 1:A, 2:B, 3:C and 4:D. The optional formulas are stored on the
        /// key.
        /// </summary>
        private static AnswerKeyOpticalForm Key(char booklet, string answers, List<ScoreFormula> formulas = null)
        {
            var key = new AnswerKeyOpticalForm(booklet, formulas);
            var section = new AnswerKeyOpticalFormSection(1, "Türkçe", 20, 0, 1);
            section.AddAnswers(answers.Select((a, i) => new AnswerKeyQuestionAnswer(i + 1, a)));
            key.AddSection(section);
            return key;
        }

        /// <summary>
        /// The booklet type id is the number of keys, so two keys declare two booklets. The
        /// service's message becomes the failure text, and the exam is read back by name, so
        /// `Single` fails if that name already exists.
        /// </summary>
        private static ExamModel Create(string name, bool shared, params AnswerKeyOpticalForm[] keys)
        {
            var result = Exams.Create(new CreateExamCommand
            {
                Name = name, ExamTypeId = Lgs, ApplicableFormTypeCode = "FrmLgs", ExamDate = new DateTime(2026, 3, 5), IncorrectEliminationRate = 3,
                AnswerFormFormat = 1, ExamBookletTypeId = keys.Length, Shared = shared, AnswerKeyOpticalForms = keys.ToList()
            });
            Assert.True(result.IsSuccess, result.Message);
            return Exams.GetList().Single(e => e.Name == name);
        }

        /// <summary>
        /// The inverse of `Key`: it joins the answers of a key's only section back into a string,
        /// e.g. "DCBA" for booklet B.
        /// </summary>
        private static string Answers(AnswerKeyOpticalForm key) => string.Concat(key.Sections.Single().Answers.Select(a => a.Answer));

        [Fact]
        public void TheScanButtonsOfTheExamsPageAreOpenOnlyToALicenceThatCanScan()
        {
            // Builds a fresh page each time, so the buttons reflect the licence of the user signed
            // in at that moment.
            bool[] ScanButtons()
            {
                using (var page = new ucExams())
                {
                    return new[] { "btnCameraScan", "btnFileScan" }.Select(name => page.Controls.Find(name, true).Single().Enabled).ToArray();
                }
            }

            // A school registered on the stand-in has no scanning in its licence.
            _server.SignInAsNewSchool();
            Assert.Equal(new[] { false, false }, ScanButtons());
            // The default account's licence allows scanning, so both buttons are enabled.
            _server.SignIn();
            Assert.Equal(new[] { true, true }, ScanButtons());
        }

        [Fact]
        public void AnExamIsSavedWithItsKeysListedEditedAndDeleted()
        {
            _server.SignIn();
            // The first 8 hex characters of a new GUID keep the name unique.
            var name = "DENEME " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two booklets, A and B, each with four answers in reverse order of the other.
            var exam = Create(name, false, Key('A', "ABCD"), Key('B', "DCBA"));

            // The detailed name is the exam date as dd.MM.yyyy, then the name, then the exam
            // type's name.
            Assert.Equal($"05.03.2026 - {name} - LGS", exam.DetailedName);
            // The keys come back in booklet order, as the next assertion expects.
            var keys = Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(exam.Id);
            Assert.Equal(new[] { "ABCD", "DCBA" }, keys.Select(Answers));
            // The scanning scores with the rate and names kept on the key.
            Assert.Equal(new object[] { 3, name, "LGS" }, new object[] { keys[1].IncorrectEliminationRate, keys[1].ExamName, keys[1].ExamTypeName });

            // The edit replaces both keys with a single booklet A and lowers the booklet type to
            // 1, while also renaming the exam.
            var edit = new EditExamCommand(exam, new List<AnswerKeyOpticalForm> { Key('A', "AAAA") }) { NewName = name + " 2", NewExamBookletTypeId = 1 };
            Assert.True(Exams.Edit(edit).IsSuccess);
            exam = Exams.GetList().Single(e => e.Id == exam.Id);
            // The form type code is not part of the edit, so it must be unchanged.
            Assert.Equal(new object[] { name + " 2", 1, "FrmLgs" }, new object[] { exam.Name, exam.ExamBookletTypeId, exam.ApplicableFormTypeCode });
            // `Single` shows that booklet B's key was removed, not merely left unchanged.
            Assert.Equal("AAAA", Answers(Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(exam.Id).Single()));

            // The `false` argument marks the exam as not shared; the shared test below passes
            // `true`.
            Assert.True(Exams.Delete(exam.Id, false).IsSuccess);
            Assert.DoesNotContain(Exams.GetList(), e => e.Id == exam.Id);
        }

        [Fact]
        public void TheCoefficientsOfAnExamAreSavedWithItsKey()
        {
            _server.SignIn();
            // A key formula with base point 100 and a Türkçe coefficient of 4.
            var formulas = new List<ScoreFormula> { new ScoreFormula(100, "Puan (8. Sınıf)", 8) { Coefficients = { new LessonCoefficient("Türkçe", 4) } } };
            var exam = Create("KATSAYI " + Guid.NewGuid().ToString("N").Substring(0, 8), false, Key('A', "ABCD", formulas));

            var keys = Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(exam.Id);
            // The formulas are replaced on the key read back from the server, and that key is
            // passed to the edit.
            keys.Single().ScoreFormulas = new List<ScoreFormula> { new ScoreFormula(150, "Puan (8. Sınıf)", 8) { Coefficients = { new LessonCoefficient("Türkçe", 5) } } };
            // The edit command sets no new name, and a later assertion checks that the name is
            // unchanged.
            Assert.True(Exams.Edit(new EditExamCommand(exam, keys)).IsSuccess);

            var formula = Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(exam.Id).Single().ScoreFormulas.Single();
            // After saving and rereading, the base point is 150 and the coefficient 5, both as
            // floats.
            Assert.Equal(new object[] { 150f, 5f }, new object[] { formula.BasePoint, formula.Coefficients.Single().Coefficient });
            Assert.Equal(exam.Name, Exams.GetList().Single(e => e.Id == exam.Id).Name);
            Exams.Delete(exam.Id, false);
        }

        [Fact]
        public void TheCoefficientGridKeepsItsRowsAfterAHeaderClickAndSavesAgainAfterAFailedSave()
        {
            _server.SignIn();
            var formulas = new List<ScoreFormula>
            {
                new ScoreFormula(100, "Puan (8. Sınıf)", 8) { Coefficients = { new LessonCoefficient("Türkçe", 4) } },
                new ScoreFormula(100, "Puan (7. Sınıf)", 7) { Coefficients = { new LessonCoefficient("Türkçe", 3) } }
            };
            var exam = Create("KATSAYI " + Guid.NewGuid().ToString("N").Substring(0, 8), false, Key('A', "ABCD", formulas));

            // Boxes shown during the saves are closed, and their texts are not checked.
            using (StandInServer.CloseMessageBoxes(new List<string>()))
            using (var form = new frmExamCoef(exam))
            {
                // The formulas are loaded before the form is shown.
                form.LoadScoreFormulas();
                form.Show();
                var grid = (DataGridView)form.Controls.Find("dgvCoefficient", true).Single();
                var save = (Button)form.Controls.Find("btnSave", true).Single();
                // Calls the grid's protected header-click method for column 0.
                StandInServer.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                // Cell [1, 1] is column 1 of the second row, the 7th-grade formula's Türkçe
                // coefficient. The saved result shows that the rows kept their order after the
                // header click.
                grid[1, 1].Value = 5f;

                // The first save fails in the service call, the second saves.
                var user = Context.User;
                Context.Set((UserModel)null);
                save.PerformClick();
                // The user is restored before the second click, which must save.
                Context.Set(user);
                save.PerformClick();
            }

            var saved = Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(exam.Id).Single().ScoreFormulas;
            // The 8th-grade coefficient stays 4 and the 7th-grade coefficient becomes 5.
            Assert.Equal(new[] { "Puan (8. Sınıf) 4", "Puan (7. Sınıf) 5" }, saved.Select(f => $"{f.ScoreName} {f.Coefficients.Single().Coefficient}"));
            Exams.Delete(exam.Id, false);
        }

        [Fact]
        public void ASharedExamIsSeenByEverySchoolAndDeletedOnlyByAnAdmin()
        {
            _server.SignIn();
            // Created as shared by the default account, which this test treats as the admin.
            var exam = Create("ORTAK " + Guid.NewGuid().ToString("N").Substring(0, 8), true, Key('A', "ABCD"));
            Assert.Equal("Ortak Sınav", exam.SharedStr);

            _server.SignIn("okul@okul.example", "okul123");
            Assert.Contains(Exams.GetList(), e => e.Id == exam.Id);
            // The other school can list the exam but not delete it; the service answers with this
            // message key instead of success.
            Assert.Equal("YouAreNotAuthorizedToDeleteSharedExam", Exams.Delete(exam.Id, true).Message);

            _server.SignIn();
            // Back on the default account, the same shared delete succeeds.
            Assert.True(Exams.Delete(exam.Id, true).IsSuccess);
        }

        [Fact]
        public void LessonsUnitsAndSubjectsAreCreatedEditedAndDeleted()
        {
            _server.SignIn();
            var lessons = Singleton<LessonService>.Instance;
            var units = Singleton<UnitService>.Instance;
            var name = "Ders " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(lessons.Create(new CreateLessonCommand { Name = name }).IsSuccess);
            var lesson = lessons.GetList().Single(l => l.Name == name);
            Assert.True(lessons.Edit(new EditLessonCommand { LessonId = lesson.Id, NewName = name + " 2" }).IsSuccess);
            // A lesson created by a school is not shared, and the rename keeps that.
            Assert.False(lessons.GetList().Single(l => l.Id == lesson.Id && l.Name == name + " 2").Shared);

            Assert.True(units.Create(new CreateUnitCommand { Name = "Ünite", Grade = 8, LessonId = lesson.Id }).IsSuccess);
            var unit = units.GetList().Single(u => u.LessonId == lesson.Id);
            // A unit's `Lesson` shows the lesson's current, renamed name.
            Assert.Equal(name + " 2", unit.Lesson);
            Assert.True(units.Edit(new EditUnitCommand { UnitId = unit.Id, NewName = "Ünite 1" }).IsSuccess);
            Assert.True(units.AddSubject(new AddSubjectCommand { UnitId = unit.Id, Name = "Konu" }).IsSuccess);
            var subject = units.GetList().Single(u => u.Id == unit.Id).Subjects.Single();
            // A subject's full name is its unit's name, " - ", then its own name.
            Assert.Equal("Ünite 1 - Konu", subject.FullName);
            Assert.True(units.EditSubject(new EditSubjectCommand { UnitId = unit.Id, SubjectId = subject.Id, NewName = "Konu A" }).IsSuccess);
            Assert.Equal("Ünite 1 - Konu A", units.GetList().Single(u => u.Id == unit.Id).Subjects.Single().FullName);

            Assert.True(units.DeleteSubject(unit.Id, subject.Id).IsSuccess);
            Assert.Empty(units.GetList().Single(u => u.Id == unit.Id).Subjects);
            // The unit is deleted before its lesson.
            Assert.True(units.Delete(unit.Id).IsSuccess);
            Assert.True(lessons.Delete(lesson.Id).IsSuccess);
            Assert.DoesNotContain(units.GetList(), u => u.Id == unit.Id);
            Assert.DoesNotContain(lessons.GetList(), l => l.Id == lesson.Id);
        }

        [Fact]
        public void ScoreFormulasAreEditedAndTheirResetBringsBackTheSeed()
        {
            _server.SignIn();
            var formulas = Singleton<ScoreFormulaService>.Instance;
            // The seeded 12th-grade TYT formula.
            var tyt = formulas.GetList().Single(f => f.ScoreName == "TYT" && f.Grade == 12);
            var turkce = tyt.Coefficients.Single(c => c.Lesson == "Türkçe");
            var command = new BulkEditScoreFormulaCommand();
            // Only the Türkçe coefficient is in the dictionary, keyed by its coefficient id.
            command.Commands.Add(new EditScoreFormulaCommand { ScoreFormulaId = tyt.Id, BasePoint = 150, Coefficients = new Dictionary<int, float> { { turkce.LessonCoefficientId, 5 } } });

            Assert.True(formulas.Edit(command).IsSuccess);
            var edited = formulas.GetList().Single(f => f.Id == tyt.Id);
            // The base point and the first coefficient change, while the second coefficient, left
            // out of the command, keeps its seed value of 3.4. This assumes Türkçe is the first
            // coefficient in the list.
            Assert.Equal(new[] { 150f, 5f, 3.4f }, new[] { edited.BasePoint, edited.Coefficients[0].Coefficient, edited.Coefficients[1].Coefficient });

            // A delete with no argument resets the formulas, bringing back the seeded 100 and 3.3.
            Assert.True(formulas.Delete().IsSuccess);
            var restored = formulas.GetList().Single(f => f.Id == tyt.Id);
            Assert.Equal(new[] { 100f, 3.3f }, new[] { restored.BasePoint, restored.Coefficients[0].Coefficient });
        }

        [Fact]
        public void ListsKeepTheSchoolLevelsOfTheLicenceAndAllWhenTheLicenceHasNone()
        {
            // The school account's licence limits the lists to its school levels: no TYT, no
            // formulas for grade 9 or above, no Fizik, while Hayat Bilgisi remains.
            _server.SignIn("okul@okul.example", "okul123");
            Assert.DoesNotContain(Singleton<ExamTypeService>.Instance.GetList(), t => t.Name == "TYT");
            Assert.Contains(Singleton<ExamTypeService>.Instance.GetList(), t => t.Name == "Konu Tarama Testi");
            Assert.All(Singleton<ScoreFormulaService>.Instance.GetList(), f => Assert.True(f.Grade < 9));
            var lessons = Singleton<LessonService>.Instance.GetList().Select(l => l.Name).ToList();
            Assert.Contains("Hayat Bilgisi", lessons);
            Assert.DoesNotContain("Fizik", lessons);

            try
            {
                // Keeps the signed-in user's subject, so only the licence claims change.
                var claims = new Dictionary<string, string>
                {
                    ["sub"] = Context.Subject, ["license_type_id"] = "0", ["max_allowed_student_count"] = "0", ["can_scan"] = "false",
                    ["start_datetime"] = "01/01/2026", ["expiry_date"] = "12/31/2027", ["role"] = "user"
                };
                // The handler writes the token without signing credentials, and the client reads
                // the claims from it.
                var token = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: claims.Select(c => new Claim(c.Key, c.Value))));
                Context.Set(token, Context.User);
                // Clears the cached lists, so the next reads are made under the new token.
                StandInServer.ClearCaches();

                // With this licence the lists are not limited: six exam types, 12th-grade formulas
                // and Fizik all appear.
                Assert.Equal(6, Singleton<ExamTypeService>.Instance.GetList().Count);
                Assert.Contains(Singleton<ScoreFormulaService>.Instance.GetList(), f => f.Grade == 12);
                Assert.Contains(Singleton<LessonService>.Instance.GetList(), l => l.Name == "Fizik");
            }
            finally
            {
                // Signing in again restores the default token for later tests, even when an
                // assertion above fails.
                _server.SignIn();
            }
        }

        /// <summary>
        /// Runs without the server: `Set` is called on local models only.
        /// </summary>
        [Fact]
        public void SetCopiesTheBasePointAndTheCoefficientsByLesson()
        {
            var formula = new ScoreFormulaModel
            {
                BasePoint = 100,
                Coefficients = new List<LessonCoefficientModel>
                {
                    new LessonCoefficientModel { LessonCoefficientId = 7, Lesson = "Türkçe", Coefficient = 3.3f },
                    new LessonCoefficientModel { LessonCoefficientId = 8, Lesson = "Matematik", Coefficient = 3.3f }
                }
            };

            // The source has only a Türkçe coefficient, with no id.
            formula.Set(new ScoreFormulaModel { BasePoint = 120, Coefficients = new List<LessonCoefficientModel> { new LessonCoefficientModel { Lesson = "Türkçe", Coefficient = 4 } } });

            // The base point is copied, Türkçe becomes 4 and Matematik keeps its 3.3.
            Assert.Equal(new[] { 120f, 4f, 3.3f }, new[] { formula.BasePoint, formula.Coefficients[0].Coefficient, formula.Coefficients[1].Coefficient });
            // The target's coefficient id is kept rather than taking the source's default 0.
            Assert.Equal(7, formula.Coefficients[0].LessonCoefficientId);
            // A lesson the target does not have makes `Set` throw.
            Assert.Throws<InvalidOperationException>(() => formula.Set(new ScoreFormulaModel { Coefficients = new List<LessonCoefficientModel> { new LessonCoefficientModel { Lesson = "Fizik" } } }));
        }
    }
}
