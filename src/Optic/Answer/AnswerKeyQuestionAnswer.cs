namespace PelroNia.Optic.Answer
{
    public class AnswerKeyQuestionAnswer
    {
        public AnswerKeyQuestionAnswer()
        {
        }

        public AnswerKeyQuestionAnswer(int questionNo, char answer)
        {
            QuestionNo = questionNo;
            Answer = answer;
        }

        public int QuestionNo { get; set; }

        /// <summary>
        /// The correct option; ' ' when the question has none.
        /// </summary>
        public char Answer { get; set; }

        public int SubjectId { get; set; }

        public string SubjectName { get; set; }

        /// <summary>
        /// The number of this question in booklets B, C and D; 0 when not mapped.
        /// </summary>
        public int QuestionNoBookletB { get; set; }

        public int QuestionNoBookletC { get; set; }

        public int QuestionNoBookletD { get; set; }

        public QuestionAnswerCancelAction QuestionAnswerCancelAction { get; set; }
    }
}
