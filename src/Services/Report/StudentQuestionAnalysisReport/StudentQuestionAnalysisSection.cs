/*
 * Holds one lesson's slice of the question analysis: group means of the counts, net and success
 * percent, a question count taken from one section, per-question tallies and the student rows.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport
{
    public class StudentQuestionAnalysisSection
    {
        public string LessonName { get; set; }
        public float CorrectCount { get; set; }
        public float WrongCount { get; set; }
        public float EmptyCount { get; set; }
        public float Net { get; set; }
        public float SuccessPercent { get; set; }
        public int QuestionCount { get; set; }
        public IEnumerable<Answer> Answers { get; set; }
        public IEnumerable<StudentResult> StudentResults { get; set; }
    }
}
