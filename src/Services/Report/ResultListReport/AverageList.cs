using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;

namespace PelroNia.WinClient.Services.Report.ResultListReport
{
    /// <summary>
    /// The averages row of a result list: per main lesson and in total, the mean counts and net
    /// of the listed forms and their share of the lesson's questions; the joined exam's lessons
    /// with their mean net only.
    /// </summary>
    public class AverageList
    {
        public AverageList(IEnumerable<StudentOpticalForm> forms, IEnumerable<string> secondaryLessons)
        {
            Sections = forms.SelectMany(f => f.Sections)
                .Where(s => !secondaryLessons.Contains(s.LessonName))
                .OrderBy(s => s.FormPart)
                .ThenBy(s => s.ListOrder)
                .GroupBy(s => s.LessonName)
                .Select(g => Average(g.Key, g.Average(s => s.CorrectCount), g.Average(s => s.WrongCount),
                    g.Average(s => s.Net), g.Average(s => s.EmptyCount), g.Average(s => s.QuestionCount)))
                .ToList();

            // With no forms every average is 0.
            Total = !forms.Any() ? Average("Toplam", 0, 0, 0, 0, 0) : Average("Toplam", forms.Average(f => f.CorrectCount), forms.Average(f => f.WrongCount),
                forms.Average(f => f.Net), forms.Average(f => f.EmptyCount), forms.Average(f => f.QuestionCount));

            // A student without the lesson counts as 0, as in the rows.
            SecondarySections = secondaryLessons
                .Select(l => new SecondarySection(l, forms.Select(f => f.Sections.FirstOrDefault(s => s.LessonName == l)?.Net ?? 0).DefaultIfEmpty().Average()))
                .ToList();
        }

        public List<AverageSection> Sections { get; }

        public AverageSection Total { get; }

        public List<SecondarySection> SecondarySections { get; }

        private static AverageSection Average(string lessonName, double correct, double wrong, double net, double empty, double questionCount)
        {
            float Percent(double value) => questionCount > 0 ? (float)(value * 100 / questionCount) : 0;

            return new AverageSection(lessonName, (float)correct, (float)wrong, (float)net, (float)empty,
                Percent(correct), Percent(wrong), Percent(net), Percent(empty));
        }
    }
}
