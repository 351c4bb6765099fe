namespace PelroNia.Optic.Score
{
    public class LessonCoefficient
    {
        public LessonCoefficient()
        {
        }

        public LessonCoefficient(string lesson, float coefficient)
        {
            Lesson = lesson;
            Coefficient = coefficient;
        }

        /// <summary>
        /// The lesson name, matched against the section's LessonName.
        /// </summary>
        public string Lesson { get; set; }

        public float Coefficient { get; set; }
    }
}
