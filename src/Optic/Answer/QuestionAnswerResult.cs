namespace PelroNia.Optic.Answer
{
    public enum QuestionAnswerResult
    {
        /// <summary>
        /// No option, or no valid option, is marked; counted as empty.
        /// </summary>
        NotIcaretedCorrectly = 0,
        Correct = 1,
        Wrong = 2,
        /// <summary>
        /// The key removes the question from the evaluation; it is not counted at all.
        /// </summary>
        Canceled = 3,
        Success = Correct,
        Fail = Wrong
    }
}
