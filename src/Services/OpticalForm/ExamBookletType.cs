using System.Collections.Generic;
using System.Linq;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// The number of booklets of an exam; Id is that number.
    /// </summary>
    public class ExamBookletType
    {
        public static ExamBookletType Single { get; } = new ExamBookletType(1, "Tek Kitapçık (A)");

        public static List<ExamBookletType> All { get; } = new List<ExamBookletType>
        {
            Single,
            new ExamBookletType(2, "2 Kitapçık (A-B)"),
            new ExamBookletType(3, "3 Kitapçık (A-C)"),
            new ExamBookletType(4, "4 Kitapçık (A-D)")
        };

        private ExamBookletType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }

        /// <summary>
        /// The booklet letters, "A" first. With QuestionNoMatch only booklet A has a key of its
        /// own; the others are mapped through its question numbers.
        /// </summary>
        public static IEnumerable<string> GetBooklets(ExamBookletType examBookletType, AnswerFormFormat answerFormFormat = null)
        {
            var count = answerFormFormat?.Id == AnswerFormFormat.QuestionNoMatch.Id ? 1 : examBookletType.Id;
            return "ABCD".Take(count).Select(c => c.ToString());
        }
    }
}
