/*
 * The fields of a new exam together with its answer key forms, one form per booklet entered.
 */
using System;
using System.Collections.Generic;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Exam
{
    public class CreateExamCommand : Command
    {
        public string Name { get; set; }
        public string Notes { get; set; }
        public int ExamTypeId { get; set; }
        public int LessonId { get; set; }
        public DateTime ExamDate { get; set; }
        public bool Shared { get; set; }
        public string ApplicableFormTypeCode { get; set; }
        /// <summary>
        /// The Id of an IncorrectEliminationRate item, that is, how many wrong answers cancel one
        /// correct answer; 0 means none.
        /// </summary>
        public int IncorrectEliminationRate { get; set; }
        /// <summary>
        /// The Id of an AnswerFormFormat: 1 means each booklet is keyed separately, 2 means
        /// question number matching.
        /// </summary>
        public int AnswerFormFormat { get; set; }
        public int ExamBookletTypeId { get; set; }
        public List<AnswerKeyOpticalForm> AnswerKeyOpticalForms { get; set; }
    }
}
