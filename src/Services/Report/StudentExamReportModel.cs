/*
 * Turns each student's optical form into a dynamic JSON object for report binding. Each object
 * gets a formatted exam date, lesson keys, shortened lesson names, numbered subject rows, ranking
 * positions and the score for the chosen order. Lesson names are shortened through a shared lookup
 * table, and rankings come from GetStudentOrder. After the loop, the largest section question
 * count decides whether question numbers go into one table or are split across two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Forms.Report;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Services.Report
{
    public class StudentExamReportModel : ReportModelBase
    {
        public List<int> SectionQuestionNos { get; }
        public List<int> SecondTableSectionQuestionNos { get; }
        public int SecondQuestionIndex { get; }
        public int QuestionCount { get; }
        public ExamStatistics ExamStatistics { get; }

        /// <summary>
        /// Holds one JObject per input form, in input order.
        /// </summary>
        public List<dynamic> List { get; } = new List<dynamic>();

        public StudentExamReportModel(IEnumerable<StudentOpticalForm> list, Order order, ExamStatistics examStatistics)
        {
            ExamStatistics = examStatistics;
            foreach (StudentOpticalForm studentOpticalForm in list)
            {
                dynamic dynamicForm = JObject.FromObject(studentOpticalForm);
                dynamicForm.examDate = studentOpticalForm.ExamDate.ToDefaultDateFormat();

                var dynamicSections = dynamicForm.sections;

                foreach (dynamic section in dynamicSections)
                {
                    // Matching uses the unshortened name, so this lookup and the lessonKey hash
                    // must run before the name is replaced below. First throws if no form section
                    // has that name.
                    var formSection =
                        studentOpticalForm.Sections.First(i => i.LessonName == section.lessonName.Value);

                    section.lessonKey = formSection.LessonName.GetDeterministicHashCode();

                    if (LessonNameDict.ContainsKey(section.lessonName.Value))
                    {
                        section.lessonName.Value = LessonNameDict[section.lessonName.Value];
                    }
                }

                if (studentOpticalForm.StudentSubjectDetails != null)
                {
                    // Rows are numbered from 1 separately for each student.
                    int studentSubjectRowNo = 1;
                    foreach (dynamic studentSubjectDetail in dynamicForm.studentSubjectDetails)
                    {
                        studentSubjectDetail.rowNo = studentSubjectRowNo++;

                        string lessonDescription;
                        if (LessonNameDict.TryGetValue((string) studentSubjectDetail.lesson, out lessonDescription))
                        {
                            studentSubjectDetail.lesson = lessonDescription;
                        }
                    }
                }

                var studentOrder = GetStudentOrder(studentOpticalForm, order);

                dynamicForm.classroomOrder = studentOrder.ClassroomOrder;
                dynamicForm.schoolOrder = studentOrder.SchoolOrder;
                dynamicForm.districtOrder = studentOrder.DistrictOrder;
                dynamicForm.cityOrder = studentOrder.CityOrder;
                dynamicForm.generalOrder = studentOrder.GeneralOrder;

                // If the form has no score under this order's name, no score property is set.
                if (studentOpticalForm.Scores.TryGetValue(order.Name, out float score))
                {
                    dynamicForm.score = score;
                }

                List.Add(dynamicForm);
            }

            // The input sequence is enumerated a second time here, and Max throws if there are no
            // sections at all.
            var allSectionQuestionCounts = list.SelectMany(x => x.Sections).Select(s => s.QuestionCount);

            QuestionCount = allSectionQuestionCounts.Max();

            if (this.QuestionCount > 50)
            {
                // Example: 60 questions gives index 31, so the first table holds 1..31 and the
                // second holds 32..60.
                SecondQuestionIndex = (QuestionCount / 2) + 1;

                this.SecondTableSectionQuestionNos = Enumerable.Range(1, QuestionCount)
                    .Skip(SecondQuestionIndex)
                    .ToList();
            }
            else
            {
                // Take(QuestionCount + 1) keeps all of 1..QuestionCount, and
                // SecondTableSectionQuestionNos stays null.
                SecondQuestionIndex = QuestionCount + 1;
            }

            this.SectionQuestionNos = Enumerable.Range(1, QuestionCount)
                .Take(SecondQuestionIndex)
                .ToList();

        }

        /// <summary>
        /// Lesson names missing from this table are left unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> LessonNameDict = new Dictionary<string, string>()
        {
            {"Temel Matematik", "T.Matematik"},
            {"Fen Bilimleri", "Fen Bil."},
            {"Sosyal Bilgiler", "Sosy Bil."},
            {"Hayat Bilgisi", "Hayat Bil."},
            {"Din Kültürü ve Ahlak Bilgisi", "DKAB"},
        };

        private StudentOrder GetStudentOrder(StudentOpticalForm form, Order order)
        {
            if (order.Name == Forms.Report.Order.Score.Name)
            {
                // For the score order, the first ranking not named "NET" is preferred, with "NET"
                // as the fallback. First throws if neither exists.
                var studentOrder = form.Orders.FirstOrDefault(o => o.Name != "NET");

                studentOrder = studentOrder ?? form.Orders.First(o => o.Name == "NET");

                return studentOrder;
            }

            return form.Orders.First(o => o.Name == "NET");
        }
    }
}
