namespace PelroNia.Optic.Answer
{
    /// <summary>
    /// One question of a student's sheet: the mark read and the key's correct answer.
    /// </summary>
    public class QuestionAnswer
    {
        public QuestionAnswer()
        {
        }

        public QuestionAnswer(int questionNo, char answer)
        {
            QuestionNo = questionNo;
            Answer = answer;
        }

        public int QuestionNo { get; set; }

        public char Answer { get; set; }

        public char CorrectAnswer { get; set; }

        public int SubjectId { get; set; }

        public string SubjectName { get; set; }

        public QuestionAnswerCancelAction QuestionAnswerCancelAction { get; set; }

        public QuestionAnswerResult Result { get; set; }

        /// <summary>
        /// Takes the key's correct answer and subject and recomputes the result against the
        /// current mark. The cancel action is kept, as it is set when the answer is built.
        /// </summary>
        public void SetCorrectAnswer(AnswerKeyQuestionAnswer keyAnswer)
        {
            CorrectAnswer = keyAnswer.Answer;
            SubjectId = keyAnswer.SubjectId;
            SubjectName = keyAnswer.SubjectName;
            Evaluate();
        }

        internal void Evaluate()
        {
            if (QuestionAnswerCancelAction == QuestionAnswerCancelAction.CountAsCorrect)
            {
                Result = QuestionAnswerResult.Correct;
            }
            else if (QuestionAnswerCancelAction == QuestionAnswerCancelAction.RemoveFromEvaluation)
            {
                Result = QuestionAnswerResult.Canceled;
            }
            else if (!char.IsLetter(Answer))
            {
                // A blank, '.' or any other non-option mark counts as empty.
                Result = QuestionAnswerResult.NotIcaretedCorrectly;
            }
            else
            {
                Result = char.ToUpperInvariant(Answer) == char.ToUpperInvariant(CorrectAnswer)
                    ? QuestionAnswerResult.Correct
                    : QuestionAnswerResult.Wrong;
            }
        }

        /// <summary>
        /// Grid cells show the mark.
        /// </summary>
        public override string ToString()
        {
            return Answer.ToString();
        }
    }
}
