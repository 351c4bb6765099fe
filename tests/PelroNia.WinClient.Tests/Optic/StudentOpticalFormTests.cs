/*
 * Scores student forms read from scan marks against a two-lesson key. SetFromScanOutput splits the
 * mark string into sections by each section's row count and part. Evaluate then counts results,
 * net, success percent and formula scores, and AddSections merges sections read from another part.
 * Each case traces exact marks to exact counts, so a change to row slicing, elimination or cancel
 * handling shows up as a different number.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.Optic.Score;
using Xunit;

namespace PelroNia.WinClient.Tests.Optic
{
    public class StudentOpticalFormTests
    {
        /// <summary>
        /// Türkçe: 4 questions in a block of 5 rows; Matematik: 3 questions in 3 rows.
        /// </summary>
        private static AnswerKeyOpticalForm Key(int matematikPart = 0)
        {
            var key = new AnswerKeyOpticalForm('A', null);
            var turkce = new AnswerKeyOpticalFormSection(1, "Türkçe", 5, 0, 1);
            turkce.AddAnswers("ABCD".Select((c, i) => new AnswerKeyQuestionAnswer(i + 1, c) { SubjectId = 7, SubjectName = "Paragraf" }));
            // Matematik is the second section and takes its part from the argument, so a part-1
            // read can fill it apart from Türkçe.
            var matematik = new AnswerKeyOpticalFormSection(2, "Matematik", 3, matematikPart, 2);
            matematik.AddAnswers("CCC".Select((c, i) => new AnswerKeyQuestionAnswer(i + 1, c)));
            key.AddSection(turkce);
            key.AddSection(matematik);
            return key;
        }

        private static StudentOpticalForm Read(string marks, AnswerKeyOpticalForm key, int part = 0)
        {
            // Grade 8 matters to formula scoring, which skips formulas of other grades, as LGS7
            // below shows.
            var form = new StudentOpticalForm('A') { Grade = 8 };
            form.SetFromScanOutput(new ScanOutput(marks, part, 1234, 'A'), key);
            return form;
        }

        [Theory]
        [InlineData(0, 4f, 57.142857f)]
        [InlineData(4, 3.5f, 50f)]
        public void Evaluate_counts_sections_and_total_at_the_elimination_rate(int rate, float net, float successPercent)
        {
            // The fifth Türkçe row (E) is outside the key and must not reach Matematik.
            var form = Read("AB.AECAC", Key());

            // Türkçe reads A, B, '.', A against ABCD: 2 correct, 1 unmarked and 1 wrong. Matematik
            // reads C, A, C against CCC: 2 correct and 1 wrong. At rate 0 the net is 4 and success
            // is 4/7 = 57.14%; at rate 4 the net is 4 − 2/4 = 3.5 and success is 3.5/7 = 50%.
            form.Evaluate(rate, null);

            var turkce = form.Sections[0];
            var results = new[] { QuestionAnswerResult.Correct, QuestionAnswerResult.Correct, QuestionAnswerResult.NotIcaretedCorrectly, QuestionAnswerResult.Wrong };
            Assert.Equal(results.Select(r => (int)r), turkce.Answers.Select(a => (int)a.Result));
            Assert.Equal((2, 1, 1, 4), (turkce.CorrectCount, turkce.WrongCount, turkce.EmptyCount, turkce.QuestionCount));
            Assert.Equal((2, 1, 0, 3), (form.Sections[1].CorrectCount, form.Sections[1].WrongCount, form.Sections[1].EmptyCount, form.Sections[1].QuestionCount));
            Assert.Equal((4, 2, 1, 7), (form.CorrectCount, form.WrongCount, form.EmptyCount, form.QuestionCount));
            Assert.Equal(net, form.Net, 4);
            Assert.Equal(successPercent, form.SuccessPercent, 3);
            // With no formulas the score falls back to the success percent and no named scores are
            // kept.
            Assert.Equal(form.SuccessPercent, form.Score);
            Assert.Empty(form.Scores);
            Assert.Equal(("Türkçe", "Paragraf", 4, 2), (form.StudentSubjectDetails.Single().Lesson, form.StudentSubjectDetails.Single().Subject,
                form.StudentSubjectDetails.Single().QuestionCount, form.StudentSubjectDetails.Single().CorrectCount));
        }

        [Fact]
        public void AddSections_appends_the_other_part_and_replaces_a_reread_lesson()
        {
            var key = Key(matematikPart: 1);
            var form = Read("ABCD.", key);

            // The part-1 read holds only Matematik and is appended. The later part-0 read "DDDD."
            // replaces Türkçe in its place, so Türkçe drops to 1 correct (only D at question 4)
            // and the total stays at 7 questions rather than 11.
            form.AddSections(Read("CCC", key, part: 1).Sections);
            form.AddSections(Read("DDDD.", key, part: 0).Sections);
            form.Evaluate(0, null);

            Assert.Equal(new[] { "Türkçe", "Matematik" }, form.Sections.Select(s => s.LessonName));
            Assert.Equal((1, 3), (form.Sections[0].CorrectCount, form.Sections[1].CorrectCount));
            Assert.Equal(7, form.QuestionCount);
        }

        [Theory]
        [InlineData(QuestionAnswerCancelAction.CountAsCorrect, QuestionAnswerResult.Correct, 3, 4)]
        [InlineData(QuestionAnswerCancelAction.RemoveFromEvaluation, QuestionAnswerResult.Canceled, 2, 3)]
        public void Evaluate_applies_the_cancel_action_also_after_a_grid_edit(QuestionAnswerCancelAction action, QuestionAnswerResult result, int correct, int questionCount)
        {
            var key = Key();
            // Türkçe question 3 gets a blank key answer carrying the cancel action, and the marks
            // "ABA.." put an A there.
            key.Sections[0].Answers[2].Answer = ' ';
            key.Sections[0].Answers[2].QuestionAnswerCancelAction = action;
            var form = Read("ABA..", key);

            // The scan window re-applies the correct answer without the cancel action on an edit.
            var edited = form.Sections[0].Answers[2];
            edited.Answer = 'B';
            // The re-applied answer carries no cancel action, yet Evaluate still applies the key's
            // action. CountAsCorrect makes question 3 correct (3 of 4 questions), while
            // RemoveFromEvaluation cancels it and drops it from the count (2 of 3).
            edited.SetCorrectAnswer(new AnswerKeyQuestionAnswer(edited.QuestionNo, edited.CorrectAnswer));
            form.Evaluate(0, null);

            Assert.Equal(result, edited.Result);
            Assert.Equal((correct, questionCount), (form.Sections[0].CorrectCount, form.Sections[0].QuestionCount));
        }

        [Fact]
        public void Evaluate_scores_the_formulas_of_the_forms_grade()
        {
            var form = Read("ABCDECCC", Key());
            var formulas = new List<ScoreFormula>
            {
                new ScoreFormula(50, "LGS7", 7) { Coefficients = { new LessonCoefficient("Türkçe", 1) } },
                new ScoreFormula(100, "LGS", 8) { Coefficients = { new LessonCoefficient("Türkçe", 4), new LessonCoefficient("Matematik", 2.5f) } },
                new ScoreFormula(10, "Ek", 8) { Coefficients = { new LessonCoefficient("Fen Bilimleri", 3) } }
            };

            // All marks match the key (the fifth Türkçe row, E, is dropped), giving 4 Türkçe and 3
            // Matematik correct. LGS7 is for grade 7 and is skipped. LGS gives 100 + 4 × 4 + 2.5 ×
            // 3 = 123.5. Ek names no lesson on the form and keeps its base of 10.
            form.Evaluate(0, formulas);

            Assert.Equal(new Dictionary<string, float> { { "LGS", 100 + 4 * 4 + 2.5f * 3 }, { "Ek", 10 } }, form.Scores);
            // The form's score is 123.5, the LGS result, not Ek's 10.
            Assert.Equal(123.5f, form.Score);
        }

        [Theory]
        [InlineData(new[] { "NET", "TYT" }, 2)]
        [InlineData(new[] { "NET" }, 5)]
        [InlineData(null, 0)]
        public void GetGeneralOrder_prefers_the_score_ranking(string[] names, int expected)
        {
            var form = new StudentOpticalForm('A')
            {
                Orders = names?.Select(n => new StudentOrder { Name = n, GeneralOrder = n == "NET" ? 5 : 2 })
            };

            // When an order not named NET (given 2) is present, it wins. NET alone gives 5, and no
            // orders give 0.
            Assert.Equal(expected, form.GetGeneralOrder());
        }
    }
}
