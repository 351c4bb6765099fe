/*
 * Builds the view model for an answer-key report from answer-key optical forms. Header text comes
 * from the first form. Each form becomes an AnswerKeyForm whose sections split their answers into
 * a first row of up to 50 questions and a second row holding the rest. The question-number lists
 * and the index list set the report's columns and rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Extensions;

namespace PelroNia.WinClient.Services.Report
{
    public class AnswerKeyReportModel : ReportModelBase
    {
        public AnswerKeyReportModel(List<AnswerKeyOpticalForm> forms)
        {
            // forms.First() throws on an empty list, so at least one form is required.
            ExamDate = forms.First().ExamDate.ToDefaultDateFormat();
            ExamType = forms.First().ExamTypeName;
            ExamName = forms.First().ExamName;
            // Longest answer list over every section of every form; with sections of 40 and 80
            // answers this is 80, and Take(50) then caps QuestionNos at 1..50.
            int sectionLength = forms.SelectMany(f => f.Sections).Max(s => s.Answers.Count);

            QuestionNos = Enumerable.Range(1, sectionLength).Take(50).ToList();

            int sectionCount = forms.SelectMany(f => f.Sections).DistinctBy(f => f.LessonName).Count();

            // GetIndexCount ignores both arguments and returns 20, so Indexes is always 1..20.
            Indexes = Enumerable.Range(1, GetIndexCount(sectionCount, forms.Count)).ToList();
            // Always 51..100, however many answers the sections hold.
            SecondLineQuestionNos = Enumerable.Range(51, 50).ToList();

            Forms = forms.Select(f => new AnswerKeyForm(f)).ToList();
        }

        public int GetIndexCount(int sectionCount, int formCount) => 20;

        public string ExamType { get; set; }

        public string ExamName { get; set; }

        public string ExamDate { get; set; }

        public List<int> QuestionNos { get; set; }

        public List<int> SecondLineQuestionNos { get; set; }

        public List<int> Indexes { get; set; }

        public List<AnswerKeyForm> Forms { get; }
    }

    public class AnswerKeyForm
    {
        public AnswerKeyForm(AnswerKeyOpticalForm origin)
        {
            Booklet = origin.Booklet;
            // With 70 answers, Answers gets the first 50 and SecondLineAnswers the remaining 20;
            // with 30, the second list is empty.
            Sections = origin.Sections.Select(x => new Section(x.LessonName, x.Answers.Take(50),
                x.Answers.Skip(50))).ToList();
        }

        public char Booklet { get; }

        public List<Section> Sections { get; }
    }

    public class Section
    {
        public Section(string lessonName,
            IEnumerable<AnswerKeyQuestionAnswer> answers,
            IEnumerable<AnswerKeyQuestionAnswer> secondLineAnswers)
        {
            LessonName = lessonName;
            Answers = answers.ToList();
            SecondLineAnswers = secondLineAnswers.ToList();
        }

        public string LessonName { get; }

        public List<AnswerKeyQuestionAnswer> Answers { get; }

        public List<AnswerKeyQuestionAnswer> SecondLineAnswers { get; }
    }
}
