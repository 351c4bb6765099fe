/*
 * Builds a result-list report model from students' optical forms. The constructor derives the
 * ordered main lessons, reorders each form's sections to match, then turns each form into a JSON
 * object enriched with counts, scores, ranks and split main/secondary sections before dropping
 * detail fields. Rows keep input order and are numbered from 1. Header data such as score names
 * and exam date comes from the first form, and averages come from the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Forms.Report;
using PelroNia.WinClient.Services.Exam;

namespace PelroNia.WinClient.Services.Report.ResultListReport
{
    public class ResultListModel : ReportModelBase
    {
        public ResultListModel(
            IEnumerable<StudentOpticalForm> list,
            Order order,
            ExamModel exam,
            string classroom,
            IEnumerable<string> secondaryLessons)
        {
            List = new List<object>();

            Order = order.Description;
            var row = 0;
            SrcExam = exam.ApplicableFormTypeCode == "FrmSrc";
            Shared = exam.Shared;

            // Secondary lessons are excluded, and lessons are sorted by form part, then list
            // order; Distinct keeps each name's first position. The query is deferred, so it is
            // copied to a list below for IndexOf.
            Lessons = list
                .SelectMany(l => l.Sections)
                .Where(s => !secondaryLessons.Contains(s.LessonName))
                .OrderBy(s => s.FormPart)
                .ThenBy(s => s.ListOrder)
                .Select(s => s.LessonName)
                .Distinct();

            var lessons = Lessons.ToList();

            foreach (var item in list)
            {
                // Secondary sections are not in the list and get index -1, so they sort ahead of
                // the main sections.
                item.Sections = item.Sections
                    .OrderBy(s => lessons.IndexOf(s.LessonName))
                    .ToList();

                // A dynamic JObject lets the extra report fields be added by name next to the
                // serialized form data.
                dynamic form = JObject.FromObject(item);

                form.rowOrder = ++row;
                form.correctCount = item.CorrectCount;
                form.wrongCount = item.WrongCount;
                form.emptyCount = item.EmptyCount;
                form.net = item.Net;
                form.successPercent = item.SuccessPercent;

                // Either every named score value or the single Score, matching the one "Puan"
                // header set below.
                if (item.Scores.Count > 0)
                    form.scores = JArray.FromObject(item.Scores.Values);
                else
                    form.scores = JArray.FromObject(new[] { item.Score });

                // For example, a score of 69.9 gives BAŞARISIZ and 70 gives BAŞARILI; other exam
                // types get no status field.
                if (SrcExam)
                    form.status = item.Score < 70 ? "BAŞARISIZ" : "BAŞARILI";

                SetOrder(order, item, form);

                // This must run before FixForm, which walks form.sections as replaced here,
                // holding main sections only.
                SetSecondarySections(form, item, secondaryLessons);

                List.Add(FixForm(form));
            }

            Classroom = classroom;
            SecondaryLessons = secondaryLessons;
            ScoreNames = list.FirstOrDefault()?.Scores.Keys;

            // With one or no named score, or no forms, the report shows a single "Puan" column,
            // matching the one-value scores array.
            if (ScoreNames == null || ScoreNames.Count() <= 1)
            {
                ScoreNames = new[] { "Puan" };
            }

            AverageList = new AverageList(list, secondaryLessons);

            ExamDate = list.FirstOrDefault()?.ExamDate.ToDefaultDateFormat() ?? string.Empty;
        }

        private void SetOrder(Order order, StudentOpticalForm item, dynamic form)
        {
            var studentOrder = GetStudentOrder(item, order);

            form.classroomOrder = studentOrder.ClassroomOrder;
            form.schoolOrder = studentOrder.SchoolOrder;

            // The general rank is only added for shared exams.
            if (Shared)
            {
                form.generalOrder = studentOrder.GeneralOrder;
            }
        }

        /// <summary>
        /// Read back from the first JSON row, so it is null when there are no forms.
        /// </summary>
        public string ExamName => ((dynamic)List?.FirstOrDefault())?.examName;

        public string ExamDate { get; set; }

        public string Classroom { get; }

        public bool SrcExam { get; }

        public string Order { get; }

        public bool Shared { get; }

        public IEnumerable<string> Lessons { get; }

        public IEnumerable<string> SecondaryLessons { get; }

        public IEnumerable<string> ScoreNames { get; }

        public AverageList AverageList { get; }

        public List<object> List { get; }

        /// <summary>
        /// Score ordering takes the first non-NET rank, falling back to NET. Every other order uses
        /// NET, and First throws if the form has no NET entry.
        /// </summary>
        private StudentOrder GetStudentOrder(StudentOpticalForm form, Order order)
        {
            if (order.Name == Forms.Report.Order.Score.Name)
            {
                var studentOrder = form.Orders.FirstOrDefault(o => o.Name != "NET");

                if (studentOrder == null)
                {
                    studentOrder = form.Orders.First(o => o.Name == "NET");
                }

                return studentOrder;
            }

            return form.Orders.First(o => o.Name == "NET");
        }

        private dynamic SetSecondarySections(
            dynamic form,
            StudentOpticalForm item,
            IEnumerable<string> secondaryLessons)
        {
            var secondarySections = new List<SecondarySection>();

            // Each secondary lesson yields one entry in the given order, with net 0 when the
            // student has no such section.
            foreach (var lesson in secondaryLessons)
            {
                var section = item.Sections.FirstOrDefault(s => s.LessonName == lesson);

                secondarySections.Add(new SecondarySection(lesson, section?.Net ?? 0));
            }

            form.sections = JArray.FromObject(item.Sections.Where(s => !secondaryLessons.Contains(s.LessonName)));
            form.secondarySections = JArray.FromObject(secondarySections);

            return form;
        }

        private dynamic FixForm(dynamic form)
        {
            form.Property("studentSubjectDetails").Remove();
            form.Property("orders").Remove();

            foreach (var section in form.sections)
            {
                section.Property("answers").Remove();
            }

            return form;
        }
    }
}
