/*
 * Tallies how students answered one question: the constructor copies the question number and
 * correct answer, the caller fills the three counts, and SuccessPercent divides correct by their
 * sum.
 */
using PelroNia.Optic.Answer;

namespace PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport
{
    public class Answer
    {
        public Answer(QuestionAnswer questionAnswer)
        {
            QuestionNo = questionAnswer.QuestionNo;
            CorrectAnswer = questionAnswer.CorrectAnswer.ToString();
        }
        public int QuestionNo { get; set; }
        public string CorrectAnswer { get; set; }
        public int CorrectCount { get; set; }
        public int WrongCount { get; set; }
        public int EmptyCount { get; set; }

        private int Total => CorrectCount + WrongCount + EmptyCount;

        /// <summary>
        /// 3 correct, 1 wrong and 2 empty give 50; no answers give 0.
        /// </summary>
        public float SuccessPercent => Total != 0 ? CorrectCount * 100.0f / Total : 0;
    }
}
