/*
 * Holds one lesson's answers from a student's sheet, and when Evaluate runs it derives the
 * section's counts, its net and its success percent from the results of those answers.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Answer;

namespace PelroNia.Optic.Form
{
    /// <summary>
    /// One lesson of a student's sheet with its answers and results.
    /// </summary>
    public class StudentOpticalFormSection
    {
        public string LessonName { get; set; }

        public int ListOrder { get; set; }

        public int FormPart { get; set; }

        public List<QuestionAnswer> Answers { get; set; } = new List<QuestionAnswer>();

        public int QuestionCount { get; set; }

        public int CorrectCount { get; set; }

        public int WrongCount { get; set; }

        public int EmptyCount { get; set; }

        public float Net { get; set; }

        public float SuccessPercent { get; set; }

        /// <summary>
        /// Recomputes each answer's result and the counts. Removed questions count nowhere.
        /// </summary>
        internal void Evaluate(int incorrectEliminationRate)
        {
            foreach (var answer in Answers)
            {
                // Each answer's Result has to be refreshed first, because every count below reads
                // it and would otherwise reflect stale results.
                answer.Evaluate();
            }

            // Canceled answers are left out here, so the success percent below is based only on
            // the remaining questions.
            QuestionCount = Answers.Count(a => a.Result != QuestionAnswerResult.Canceled);
            CorrectCount = Answers.Count(a => a.Result == QuestionAnswerResult.Correct);
            WrongCount = Answers.Count(a => a.Result == QuestionAnswerResult.Wrong);
            EmptyCount = Answers.Count(a => a.Result == QuestionAnswerResult.NotIcaretedCorrectly);
            Net = StudentOpticalForm.GetNet(CorrectCount, WrongCount, incorrectEliminationRate);
            // Net must already be set before this line, since the percent is derived from Net
            // together with QuestionCount.
            SuccessPercent = StudentOpticalForm.GetSuccessPercent(Net, QuestionCount);
        }
    }
}
