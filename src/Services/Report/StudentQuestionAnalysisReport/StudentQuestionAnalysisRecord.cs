/*
 * Flat row of one student's totals for the question analysis report; all its values are set from
 * outside, and SuccessPercent is held as a whole number while NetCount may be fractional.
 */
namespace PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport
{
    public class StudentQuestionAnalysisRecord
    {
        public int RowNo { get; set; }
        public int StudentNumber { get; set; }
        public string FullName { get; set; }
        public string Classroom { get; set; }
        public string Booklet { get; set; }
        public int CorrectCount { get; set; }
        public int WrongCount { get; set; }
        public int EmptyCount { get; set; }
        public float NetCount { get; set; }
        public int SuccessPercent { get; set; }
    }
}
