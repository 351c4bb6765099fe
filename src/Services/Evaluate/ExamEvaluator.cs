/*
 * Asks the report API to join two exams and returns the combined statistics with the student
 * optical forms.
 */
using System.Collections.Generic;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Services.Evaluate
{
    public class EvaluateService : ServiceBase<EvaluateService>
    {
        private const string Path = "api/v1/evaluate";
        public JoinResult JoinAndEvaluate(int primaryExamId, int secondaryExamId)
        {
            // For example, ids 3 and 8 request api/v1/evaluate?primaryExamId=3&secondaryExamId=8.
            return ClientPool.GetReportApi().Get<JoinResult>($"{Path}?primaryExamId={primaryExamId}&secondaryExamId={secondaryExamId}");
        }
    }

    /// <summary>
    /// Shape of the response that JoinAndEvaluate deserializes.
    /// </summary>
    public class JoinResult
    {
        public ExamStatistics ExamStatistics { get; set; }
        public List<StudentOpticalForm> Forms { get; set; }
    }
}
