using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// Exam averages from the report API, which computes them from the stored forms; the totals
    /// are added here.
    /// </summary>
    public class ExamStatisticsService : ServiceBase<ExamStatisticsService>
    {
        private const string Path = "api/v1/exam-statistics";

        /// <summary>
        /// Id 0 (no exam chosen) makes no request and gives null.
        /// </summary>
        public ExamStatistics Get(int examId)
        {
            if (examId == 0)
            {
                return null;
            }

            return AddTotalAverages(ClientPool.GetReportApi().Get<ExamStatistics>($"{Path}/{examId}"));
        }

        public IEnumerable<ExamStatistics> GetList(IEnumerable<int> examIds)
        {
            var query = string.Join("&", examIds.Select(id => "examIds=" + id));
            return ClientPool.GetReportApi().Get<List<ExamStatistics>>($"{Path}?{query}").Select(AddTotalAverages).ToList();
        }

        /// <summary>
        /// A classroom's average total net is the sum of its average section nets (the mean of its
        /// students' total nets when each student has every section).
        /// </summary>
        public ExamStatistics AddTotalAverages(ExamStatistics statistics)
        {
            statistics.TotalAverages = new SectionAverage
            {
                ClassroomNets = statistics.SectionAverages.Values
                    .SelectMany(s => s.ClassroomNets)
                    .GroupBy(c => c.Key)
                    .ToDictionary(c => c.Key, c => c.Sum(n => n.Value))
            };

            return statistics;
        }
    }
}
