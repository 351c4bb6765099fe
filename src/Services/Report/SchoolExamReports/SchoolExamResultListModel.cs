using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.SchoolResult;

namespace PelroNia.WinClient.Services.Report.SchoolExamReports
{
    /// <summary>
    /// The schools' results of a shared exam in the given order, one numbered row per school,
    /// with the lessons as columns and the averages of the listed schools.
    /// </summary>
    public class SchoolExamResultListModel : ReportModelBase
    {
        public SchoolExamResultListModel(List<SchoolResultModel> schoolResults, string cityName, string districtName, ExamModel exam)
        {
            ExamName = exam.Name;
            ExamDate = exam.ExamDateStr;
            CityName = cityName;
            DistrictName = districtName;
            Lessons = schoolResults.SelectMany(s => s.Sections).Select(s => s.LessonName).Distinct().ToList();

            var rowOrder = 0;
            foreach (var result in schoolResults)
            {
                dynamic row = JObject.FromObject(result);
                row.rowOrder = ++rowOrder;
                List.Add(row);
            }

            Averages = new Averages(schoolResults, Lessons);
        }

        public string ExamName { get; }
        public string ExamDate { get; }
        public string CityName { get; }
        public string DistrictName { get; }
        public IList<string> Lessons { get; }
        public List<dynamic> List { get; } = new List<dynamic>();
        public Averages Averages { get; }
    }
}
