/*
 * Builds a per-lesson question analysis from optical forms: sections are grouped by lesson name
 * with averaged counts, each question is tallied by result, and every form becomes a numbered
 * student row in each lesson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;

namespace PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport
{
    public class StudentQuestionAnalysisReportModel : ReportModelBase
    {
        public StudentQuestionAnalysisReportModel(IEnumerable<StudentOpticalForm> forms, string classroom, string booklet)
        {
            // forms must not be empty, since First throws otherwise.
            ExamName = forms.First().ExamName;
            ExamDate = forms.First().ExamDate.ToDefaultDateFormat();
            Classroom = classroom;
            Booklet = booklet;

            // Question count and question list come from the first section of each lesson; a
            // question counts as empty only when its result is NotIcaretedCorrectly, so other
            // results fall in none of the three counts. For 4 forms where question 3 is 2 correct,
            // 1 wrong and 1 not marked, its Answer shows 2/1/1. Every form must have a section for
            // each lesson, as StudentResult requires one. The query is deferred and rebuilds all
            // objects on each enumeration.
            Sections = forms.SelectMany(f => f.Sections).GroupBy(s => s.LessonName, s => s,
                (name, sections) => new StudentQuestionAnalysisSection
                {
                    LessonName = name,
                    CorrectCount = (float)sections.Average(s => s.CorrectCount),
                    WrongCount = (float)sections.Average(s => s.WrongCount),
                    EmptyCount = (float)sections.Average(s => s.EmptyCount),
                    Net = sections.Average(s => s.Net),
                    SuccessPercent = sections.Average(s => s.SuccessPercent),
                    QuestionCount = sections.First().Answers.Count,
                    Answers = sections.First().Answers.Select(a => new Answer(a)
                    {
                        CorrectCount = sections.SelectMany(s => s.Answers).Count(ax => ax.QuestionNo == a.QuestionNo && ax.Result == Optic.Answer.QuestionAnswerResult.Correct),
                        EmptyCount = sections.SelectMany(s => s.Answers).Count(ax => ax.QuestionNo == a.QuestionNo && ax.Result == Optic.Answer.QuestionAnswerResult.NotIcaretedCorrectly),
                        WrongCount = sections.SelectMany(s => s.Answers).Count(ax => ax.QuestionNo == a.QuestionNo && ax.Result == Optic.Answer.QuestionAnswerResult.Wrong)
                    }),
                    StudentResults = forms.Select((f, i) => new StudentResult(f, name) { RowNo = i + 1 })
                });
        }

        public string ExamName { get; set; }
        public string ExamDate { get; set; }
        public string Classroom { get; set; }
        public string Booklet { get; set; }
        public IEnumerable<StudentQuestionAnalysisSection> Sections { get; set; }
    }
}
