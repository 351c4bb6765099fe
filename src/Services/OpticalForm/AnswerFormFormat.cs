using System.Collections.Generic;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// How an answer key is entered: each booklet on its own, or booklet A with the question
    /// numbers of the other booklets.
    /// </summary>
    public class AnswerFormFormat
    {
        public static AnswerFormFormat QuestionNoMatch { get; } = new AnswerFormFormat(2, "Soru Numarası Eşleştirme");

        public static List<AnswerFormFormat> All { get; } = new List<AnswerFormFormat>
        {
            new AnswerFormFormat(1, "Her Kitapçık Ayrı"),
            QuestionNoMatch
        };

        private AnswerFormFormat(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }
    }
}
