/*
 * Holds a fixed list of cancel choices. Each one pairs a
 * PelroNia.Optic.Answer.QuestionAnswerCancelAction value, cast to int, with the label shown for
 * it. Because the constructor is private, All is the only source of instances.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// The choices of the answer key's cancel column; Id is the value of
    /// PelroNia.Optic.Answer.QuestionAnswerCancelAction.
    /// </summary>
    public class QuestionAnswerCancelAction
    {
        /// <summary>
        /// The list order is the order the choices are offered in, with the None entry first.
        /// </summary>
        public static List<QuestionAnswerCancelAction> All { get; } = new List<QuestionAnswerCancelAction>
        {
            new QuestionAnswerCancelAction((int)PelroNia.Optic.Answer.QuestionAnswerCancelAction.None, "Seçiniz"),
            new QuestionAnswerCancelAction((int)PelroNia.Optic.Answer.QuestionAnswerCancelAction.CountAsCorrect, "Doğru Kabul Et"),
            new QuestionAnswerCancelAction((int)PelroNia.Optic.Answer.QuestionAnswerCancelAction.RemoveFromEvaluation, "Değerlendirme Dışı")
        };

        private QuestionAnswerCancelAction(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }
    }
}
