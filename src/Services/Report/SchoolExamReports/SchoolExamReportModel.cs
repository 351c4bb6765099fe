/*
 * Builds the rows of a per-school exam report, one dynamic JSON record per school result. Each
 * record is a serialized copy of the school result, plus the exam's name and date, totals and
 * averages over that school's sections, and counts and averages over all schools in the same
 * district, the same city or the whole input. The constructor does all the work, so List is
 * complete once construction returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.SchoolResult;

namespace PelroNia.WinClient.Services.Report.SchoolExamReports
{
    public class SchoolExamReportModel : ReportModelBase
    {
        public List<dynamic> List = new List<dynamic>();

        /// <summary>
        /// schoolResults is enumerated again for every peer count and average inside the loop, so
        /// work grows with the square of the school count, and a lazily built sequence is
        /// re-evaluated on each pass.
        /// </summary>
        public SchoolExamReportModel(IEnumerable<SchoolResultModel> schoolResults, ExamModel exam)
        {
            foreach (var result in schoolResults)
            {
                // Setting properties on the dynamic JObject adds new JSON properties alongside the
                // ones serialized from result.
                dynamic value = JObject.FromObject(result);

                value.examName = exam.Name;
                value.examDate = exam.ExamDateStr;
                value.totalQuestionCount = result.Sections.Sum(s => s.QuestionCount);
                value.totalCorrectCount = result.Sections.Sum(s => s.CorrectCount);
                value.totalWrongCount = result.Sections.Sum(s => s.WrongCount);
                value.totalEmptyCount = result.Sections.Sum(s => s.EmptyCount);
                value.totalNet = result.Sections.Sum(s => s.Net);
                // These are plain means over sections, not weighted by question count: sections at
                // 80 and 60 percent give 70.
                value.successPercentAverage = result.Sections.Average(s => s.SuccessPercent);
                value.districtAverageNetAverage = result.Sections.Average(s => s.DistrictAverageNet);
                value.cityAverageNetAverage = result.Sections.Average(s => s.CityAverageNet);
                value.generalAverageNetAverage = result.Sections.Average(s => s.GeneralAverageNet);
                // The mean order is rounded to the nearest whole order, e.g. orders 2, 3 and 3
                // average 2.67 and report as 3.
                value.districtOrderAverage = (int)Math.Round(result.Sections.Average(s => s.DistrictOrder));
                value.cityOrderAverage = (int)Math.Round(result.Sections.Average(s => s.CityOrder));
                value.generalOrderAverage = (int)Math.Round(result.Sections.Average(s => s.GeneralOrder));

                // Peer counts include the current school, so a school alone in its district gets
                // 1.
                value.totalAttendedSchoolInDistrict = schoolResults.Count(s => s.DistrictId == result.DistrictId);
                value.totalAttendedSchoolInCity = schoolResults.Count(s => s.CityId == result.CityId);
                value.totalAttendedSchoolInGeneral = schoolResults.Count();

                value.totalAttendedStudentInDistrict = schoolResults.Where(s => s.DistrictId == result.DistrictId).Sum(s => s.StudentCount);
                value.totalAttendedStudentInCity = schoolResults.Where(s => s.CityId == result.CityId).Sum(s => s.StudentCount);
                value.totalAttendedStudentInGeneral = schoolResults.Sum(s => s.StudentCount);
                // Score averages are means of each school's ScoreAverage, not weighted by
                // StudentCount.
                value.averageScoreInDistrict = schoolResults.Where(s => s.DistrictId == result.DistrictId).Average(s => s.ScoreAverage);
                value.averageScoreInCity = schoolResults.Where(s => s.CityId == result.CityId).Average(s => s.ScoreAverage);
                value.averageScoreInGeneral = schoolResults.Average(s => s.ScoreAverage);

                List.Add(value);
            }
        }
    }
}
