/*
 * Builds the report data from students' optical forms in two passes over the same sequence. The
 * first pass makes one numbered summary record per form, in input order. The second makes, per
 * lesson name, the averaged net and success percent, and per question number a count of each
 * answer result. The sequence is enumerated several times (First twice, then two queries), so each
 * enumeration must yield the same forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport;

namespace PelroNia.WinClient.Services.Report.QuestionAnalysisReport
{
    /// <summary>
    /// Item analysis of the listed forms: for each lesson and question, how many students
    /// answered it correctly, wrongly or left it empty, and one summary row per student.
    /// </summary>
    public class QuestionAnalysisReportModel : ReportModelBase
    {
        /// <summary>
        /// forms must not be empty: the exam name and date come from the first form.
        /// </summary>
        public QuestionAnalysisReportModel(IEnumerable<StudentOpticalForm> forms, string classroom)
        {
            ExamName = forms.First().ExamName;
            ExamDate = forms.First().ExamDate.ToDefaultDateFormat();
            Classroom = classroom;

            var rowNo = 1;
            // rowNo is captured by the lambda and incremented as ToList runs, so the rows are
            // numbered 1, 2, 3 in the forms' order. AwayFromZero rounds a success percent of 72.5
            // to 73, where default banker's rounding would give 72.
            Students = forms.Select(f => new StudentQuestionAnalysisRecord
            {
                RowNo = rowNo++,
                StudentNumber = f.StudentNumber,
                FullName = f.StudentFirstName + " " + f.StudentLastName,
                Classroom = f.Classroom,
                Booklet = f.Booklet.ToString(),
                CorrectCount = f.CorrectCount,
                WrongCount = f.WrongCount,
                EmptyCount = f.EmptyCount,
                NetCount = f.Net,
                SuccessPercent = (int)Math.Round(f.SuccessPercent, MidpointRounding.AwayFromZero)
            }).ToList();

            // The sections of every form are grouped by lesson name, so the same lesson on
            // different forms merges, and lessons appear in the order their names are first met.
            // Net and SuccessPercent are plain means over those sections: nets 10 and 14 give 12.
            // Within a lesson, the answers are grouped by question number in ascending order. Each
            // row copies the first answer of its group and replaces its counts. Results other than
            // Correct, Wrong and NotIcaretedCorrectly fall into none of the three counts.
            Lessons = forms.SelectMany(f => f.Sections)
                .GroupBy(s => s.LessonName)
                .Select(g => new QuestionAnalysisLesson
                {
                    LessonName = g.Key,
                    Net = g.Average(s => s.Net),
                    SuccessPercent = g.Average(s => s.SuccessPercent),
                    Questions = g.SelectMany(s => s.Answers)
                        .GroupBy(a => a.QuestionNo)
                        .OrderBy(q => q.Key)
                        .Select(q => new Answer(q.First())
                        {
                            CorrectCount = q.Count(a => a.Result == QuestionAnswerResult.Correct),
                            WrongCount = q.Count(a => a.Result == QuestionAnswerResult.Wrong),
                            EmptyCount = q.Count(a => a.Result == QuestionAnswerResult.NotIcaretedCorrectly)
                        }).ToList()
                }).ToList();
        }

        public string ExamName { get; }
        public string ExamDate { get; }
        public string Classroom { get; }
        public List<StudentQuestionAnalysisRecord> Students { get; }
        public List<QuestionAnalysisLesson> Lessons { get; }
    }

    public class QuestionAnalysisLesson
    {
        public string LessonName { get; set; }
        public float Net { get; set; }
        public float SuccessPercent { get; set; }
        public List<Answer> Questions { get; set; }
    }
}
