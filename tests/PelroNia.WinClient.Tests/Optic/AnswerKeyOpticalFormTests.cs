/*
 * Checks the answer key's booklet expansion and its validation. Expand derives extra booklet keys
 * from each answer's booklet-B question number, and returns the key alone when none is set.
 * Validate and Empty decide whether a section or key holds usable answers.
 */
using System.Linq;
using PelroNia.Optic;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using Xunit;

namespace PelroNia.WinClient.Tests.Optic
{
    public class AnswerKeyOpticalFormTests
    {
        [Fact]
        public void Expand_makes_a_booklet_b_key_from_the_question_numbers()
        {
            // The elimination rate of 4 is set only on booklet A, so the test can see it carried
            // onto the expanded booklet B key.
            var key = new AnswerKeyOpticalForm('A', null) { IncorrectEliminationRate = 4 };
            var section = new AnswerKeyOpticalFormSection(1, "Türkçe", 3, 0, 1);
            section.AddAnswer(new AnswerKeyQuestionAnswer(1, 'A') { QuestionNoBookletB = 2, SubjectId = 7 });
            section.AddAnswer(new AnswerKeyQuestionAnswer(2, 'B') { QuestionNoBookletB = 3 });
            section.AddAnswer(new AnswerKeyQuestionAnswer(3, 'C') { QuestionNoBookletB = 1 });
            key.AddSection(section);

            var keys = key.Expand();

            Assert.Equal("AB", new string(keys.Select(k => k.Booklet).ToArray()));
            Assert.Same(key, keys[0]);
            var bookletB = keys[1].Sections.Single();
            // A-questions 1, 2 and 3 sit at B-numbers 2, 3 and 1, so booklet B reads C (from
            // question 3), then A, then B. SubjectId 7 follows question 1 to B-number 2, which is
            // index 1.
            Assert.Equal("CAB", new string(bookletB.Answers.Select(a => a.Answer).ToArray()));
            Assert.Equal(new[] { 1, 2, 3 }, bookletB.Answers.Select(a => a.QuestionNo));
            Assert.Equal(7, bookletB.Answers[1].SubjectId);
            Assert.Equal(4, keys[1].IncorrectEliminationRate);
        }

        [Fact]
        public void Expand_returns_a_key_without_question_numbers_alone()
        {
            var key = new AnswerKeyOpticalForm('A', null);
            key.AddSection(new AnswerKeyOpticalFormSection(1, "Türkçe", 1, 0, 1) { Answers = { new AnswerKeyQuestionAnswer(1, 'A') } });

            Assert.Same(key, key.Expand().Single());
        }

        [Fact]
        public void A_key_skips_empty_sections_and_a_blank_answer_needs_a_cancel_action()
        {
            var key = new AnswerKeyOpticalForm('A', null);
            var section = new AnswerKeyOpticalFormSection(1, "Türkçe", 2, 0, 1);
            key.AddSection(section);
            // The section has no answers yet, so the key still counts as empty and the section
            // validates with no message.
            Assert.True(key.Empty);
            Assert.Equal(string.Empty, section.Validate());

            section.AddAnswers(new[] { new AnswerKeyQuestionAnswer(1, 'A'), new AnswerKeyQuestionAnswer(2, '.') });
            // A blank ('.') key answer without a cancel action yields a message naming question 2.
            Assert.Contains("2 nolu", section.Validate());

            section.Answers[1].QuestionAnswerCancelAction = QuestionAnswerCancelAction.CountAsCorrect;
            Assert.Equal(string.Empty, section.Validate());
            // The same section is added again once it holds answers, and only after that is the
            // key no longer empty.
            key.AddSection(section);
            Assert.False(key.Empty);
        }

    }
}
