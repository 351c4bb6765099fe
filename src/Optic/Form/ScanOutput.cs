using System.Collections.Generic;
using System.Linq;

namespace PelroNia.Optic.Form
{
    /// <summary>
    /// The marks read from one piece of a student's sheet, one character per row in form order.
    /// </summary>
    public class ScanOutput
    {
        public ScanOutput(IEnumerable<char> answers, int part, int studentNumber, char booklet)
        {
            Answers = answers.ToList();
            Part = part;
            StudentNumber = studentNumber;
            Booklet = booklet;
        }

        public List<char> Answers { get; }

        public int Part { get; }

        public int StudentNumber { get; }

        public char Booklet { get; }
    }
}
