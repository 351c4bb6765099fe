/*
 * Builds one student's report across several exams: identity comes from the first form, means of
 * counts, net and success percent are taken over all forms, and each form becomes a dynamic JSON
 * row enriched with order, formatted date, exam average score and exam type label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using Newtonsoft.Json.Linq;

namespace PelroNia.WinClient.Services.Report
{
    public class StudentReportModel : ReportModelBase
    {
        public List<object> Results { get; } = new List<object>();

        public StudentReportModel(IEnumerable<StudentOpticalForm> list, IEnumerable<ExamStatistics> examStatisticsList)
        {
            // list must hold at least one form.
            StudentFirstName = list.First().StudentFirstName;
            StudentLastName = list.First().StudentLastName;
            Classroom = list.First().Classroom;
            StudentNumber = list.First().StudentNumber;

            AverageCorrectCount = (float)list.Average(f => f.CorrectCount);
            AverageQuestionCount = (float)list.Average(f => f.QuestionCount);
            AverageWrongCount = (float)list.Average(f => f.WrongCount);
            AverageEmptyCount = (float)list.Average(f => f.EmptyCount);
            AverageNet = list.Average(f => f.Net);
            AverageSuccessPercent = list.Average(f => f.SuccessPercent);

            var rowOrder = 0;

            foreach (var item in list)
            {
                // Exam and exam type are looked up through the shared service instances on every
                // pass; a form whose exam or type is missing makes First throw.
                var exam = Singleton<ExamService>.Instance.GetList().First(e => e.Id == item.ExamId);

                var examType = Singleton<ExamTypeService>.Instance.GetList().First(e => e.Id == exam.ExamTypeId);

                var examTypeName = examType.Name;

                if (examType.SingleLesson)
                {
                    // For example, a single-lesson type named Test on a math exam reads
                    // Test(Math).
                    examTypeName += $"({exam.LessonName})";
                }

                // Serialising to a JObject and using dynamic lets the loop add properties that the
                // form type lacks.
                dynamic student = JObject.FromObject(item);

                student.rowOrder = ++rowOrder;
                student.examDate = item.ExamDate.ToDefaultDateFormat();
                // examStatisticsList needs an entry for each exam id of the forms.
                student.averageScore = examStatisticsList.First(e => e.ExamId == item.ExamId).AverageScore;
                student.examType = examTypeName;

                Results.Add(student);
            }
        }

        public string StudentFirstName { get; }
        public string StudentLastName { get; }
        public int StudentNumber { get; }
        public string Classroom { get; }

        public float AverageQuestionCount { get; }
        public float AverageCorrectCount { get; }
        public float AverageWrongCount { get; }
        public float AverageEmptyCount { get; }
        public float AverageNet { get; }
        public float AverageSuccessPercent { get; }
    }
}
