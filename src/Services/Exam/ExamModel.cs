using System;

namespace PelroNia.WinClient.Services.Exam
{
    /// <summary>
    /// An exam as the web API lists it. ExamTypeName and LessonName are filled by the server.
    /// </summary>
    public class ExamModel
    {
        /// <summary>
        /// The blank first item of exam choices.
        /// </summary>
        public static ExamModel Empty { get; } = new ExamModel { Id = 0, Name = string.Empty };

        public int Id { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public int ExamTypeId { get; set; }
        public string ExamTypeName { get; set; }
        public int LessonId { get; set; }
        public string LessonName { get; set; }
        public DateTime ExamDate { get; set; }
        public bool Shared { get; set; }
        public string ApplicableFormTypeCode { get; set; }
        public int IncorrectEliminationRate { get; set; }
        public int AnswerFormFormatId { get; set; }
        public int ExamBookletTypeId { get; set; }

        public string ExamDateStr => ExamDate.ToDefaultDateFormat();

        /// <summary>
        /// The exam type with the lesson of a single-lesson exam in brackets.
        /// </summary>
        public string DetailedExamTypeName => LessonId > 0 ? $"{ExamTypeName}({LessonName})" : ExamTypeName;

        /// <summary>
        /// Shown in exam choices; the blank item stays blank.
        /// </summary>
        public string DetailedName => Id == 0 ? string.Empty : $"{ExamDateStr} - {Name} - {DetailedExamTypeName}";

        public string SharedStr => Shared ? "Ortak Sınav" : string.Empty;

        public bool AytExam => ExamTypeName == "AYT" || ExamTypeName == "AYT-Dil";

        public bool TytExam => ExamTypeName == "TYT";
    }
}
