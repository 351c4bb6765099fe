/*
 * An exam's edited fields and its answer keys. The two-argument constructor copies every field
 * from an existing ExamModel, so unless fields are set afterwards, only the answer keys differ
 * from the stored exam.
 */
using System;
using System.Collections.Generic;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Exam
{
    public class EditExamCommand : Command
    {
        /// <summary>
        /// Leaves every field at its default value, for callers that assign each field themselves.
        /// </summary>
        public EditExamCommand()
        {
        }

        /// <summary>
        /// Keeps every field of the exam and puts in the given answer keys.
        /// </summary>
        public EditExamCommand(ExamModel exam, List<AnswerKeyOpticalForm> answerKeyOpticalForms)
        {
            ExamId = exam.Id;
            NewName = exam.Name;
            NewNotes = exam.Notes;
            NewExamTypeId = exam.ExamTypeId;
            NewLessonId = exam.LessonId;
            NewExamDate = exam.ExamDate;
            // Unlike the other edited fields, Shared has no New prefix.
            Shared = exam.Shared;
            NewApplicableFormTypeCode = exam.ApplicableFormTypeCode;
            NewIncorrectEliminationRate = exam.IncorrectEliminationRate;
            // ExamModel calls this value AnswerFormFormatId; it holds the same format Id.
            NewAnswerFormFormat = exam.AnswerFormFormatId;
            NewExamBookletTypeId = exam.ExamBookletTypeId;
            AnswerKeyOpticalForms = answerKeyOpticalForms;
        }

        public int ExamId { get; set; }
        public string NewName { get; set; }
        public string NewNotes { get; set; }
        public int NewExamTypeId { get; set; }
        public int NewLessonId { get; set; }
        public DateTime NewExamDate { get; set; }
        public bool Shared { get; set; }
        public string NewApplicableFormTypeCode { get; set; }
        public int NewIncorrectEliminationRate { get; set; }
        public int NewAnswerFormFormat { get; set; }
        public int NewExamBookletTypeId { get; set; }
        /// <summary>
        /// Holds the list reference passed to the constructor, typed here as IEnumerable rather
        /// than the List used by CreateExamCommand.
        /// </summary>
        public IEnumerable<AnswerKeyOpticalForm> AnswerKeyOpticalForms { get; set; }
    }
}
