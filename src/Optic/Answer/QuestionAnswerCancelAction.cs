namespace PelroNia.Optic.Answer
{
    /// <summary>
    /// What the answer key does with a cancelled question.
    /// </summary>
    public enum QuestionAnswerCancelAction
    {
        None = 0,
        /// <summary>
        /// The question counts as correct for every student.
        /// </summary>
        CountAsCorrect = 1,
        /// <summary>
        /// The question is left out of every count, the net and the question count.
        /// </summary>
        RemoveFromEvaluation = 2
    }
}
