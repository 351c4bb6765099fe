using PelroNia.Optic.Form;
using PelroNia.WinClient.Services.Lesson;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// A lesson's block on an optical form type, as the server lists it.
    /// </summary>
    public class FormLessonSectionReadModel
    {
        public FormLessonSectionReadModel()
        {
        }

        /// <summary>
        /// The one section of a single-lesson form.
        /// </summary>
        public FormLessonSectionReadModel(LessonModel lesson, int maxQuestionCount)
        {
            Lesson = lesson.Name;
            LessonId = lesson.Id;
            MaxQuestionCount = maxQuestionCount;
        }

        public string Lesson { get; set; }
        public int LessonId { get; set; }
        public int FormPart { get; set; }
        public int MaxQuestionCount { get; set; }
        public int ListOrder { get; set; }

        /// <summary>
        /// An answer key section of this block, without answers.
        /// </summary>
        public AnswerKeyOpticalFormSection ToAnswerKeyOpticalFormSection()
        {
            return new AnswerKeyOpticalFormSection(LessonId, Lesson, MaxQuestionCount, FormPart, ListOrder);
        }
    }
}
