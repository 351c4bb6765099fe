/*
 * Summarises several school result rows into one line: classroom and student counts are summed,
 * the other figures are unweighted means over schools, so an empty input makes Average throw.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Services.SchoolResult;

namespace PelroNia.WinClient.Services.Report.SchoolExamReports
{
    public class Averages
    {
        public Averages(IEnumerable<SchoolResultModel> schoolResults, IList<string> lessons)
        {
            ClassroomCount = schoolResults.Sum(s => s.ClassroomCount);
            StudentCount = schoolResults.Sum(s => s.StudentCount);
            AverageScore = schoolResults.Average(f => f.ScoreAverage);
            AverageSuccessPercent = schoolResults.Average(f => f.SuccessPercent);
            TotalNets = schoolResults.Average(f => f.TotalNet);
            // One mean net per lesson name, ordered by each name's first appearance; the query is
            // deferred and reruns on each enumeration.
            LessonNets = schoolResults.SelectMany(s => s.Sections).GroupBy(s => s.LessonName, s => s.Net,
                (name, net) =>net.Average());
        }

        public int ClassroomCount { get; }
        public int StudentCount { get; }
        public float TotalNets { get; }
        public float AverageScore { get; }
        public float AverageSuccessPercent { get; }
        public IEnumerable<float> LessonNets { get; }
    }
}
