namespace PelroNia.Optic.Form
{
    /// <summary>
    /// A student's results on the questions of one subject of a lesson.
    /// </summary>
    public class StudentSubjectDetail
    {
        public string Lesson { get; set; }

        public string Subject { get; set; }

        public int QuestionCount { get; set; }

        public int CorrectCount { get; set; }

        public int WrongCount { get; set; }

        public int EmptyCount { get; set; }
    }
}
