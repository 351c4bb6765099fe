namespace PelroNia.Optic.Form
{
    /// <summary>
    /// A lesson's block on an optical form.
    /// </summary>
    public class FormLessonSection
    {
        public int LessonId { get; set; }

        public string LessonName { get; set; }

        /// <summary>
        /// The number of rows the lesson has on the sheet.
        /// </summary>
        public int MaxQuestionCount { get; set; }

        /// <summary>
        /// The piece of a multi-piece form that holds the lesson.
        /// </summary>
        public int FormPart { get; set; }

        public int ListOrder { get; set; }
    }
}
