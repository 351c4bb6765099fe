/*
 * Copies one student's identity and the figures of a single lesson section from an optical form
 * into a report row.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;

namespace PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport
{
    public class StudentResult
    {
        public StudentResult(StudentOpticalForm studentOpticalForm, string lessonName)
        {
            // Throws when the form has no section with this lesson name; with several matches, the
            // first is used.
            var lessonSection = studentOpticalForm.Sections.First(s => s.LessonName == lessonName);
            
            StudentFirstName = studentOpticalForm.StudentFirstName;
            StudentNumber = studentOpticalForm.StudentNumber;
            StudentLastName = studentOpticalForm.StudentLastName;
            Classroom = studentOpticalForm.Classroom;
            Booklet = studentOpticalForm.Booklet.ToString();
            CorrectCount = lessonSection.CorrectCount;
            WrongCount = lessonSection.WrongCount;
            EmptyCount = lessonSection.EmptyCount;
            SuccessPercent = lessonSection.SuccessPercent;
            Net = lessonSection.Net;
            // Assigns the same list instance as the section, so changes made through either are
            // seen by both.
            Answers = lessonSection.Answers;
        }

        public List<QuestionAnswer> Answers { get; set; }
        /// <summary>
        /// Not set here; the caller numbers the rows, as the question analysis model does from 1 by
        /// form position.
        /// </summary>
        public int RowNo { get; set; }
        public int StudentNumber { get; set; }
        public string StudentFirstName { get; set; }
        public string StudentLastName { get; set; }
        public string Classroom { get; set; }
        public string Booklet { get; set; }
        public int CorrectCount { get; set; }
        public int WrongCount { get; set; }
        public int EmptyCount { get; set; }
        public float SuccessPercent { get; set; }
        public float Net { get; set; }
    }
}
