using System.Collections.Generic;

namespace PelroNia.Optic.Score
{
    /// <summary>
    /// A named score for one grade: BasePoint plus each lesson's net times its coefficient.
    /// </summary>
    public class ScoreFormula
    {
        public ScoreFormula()
        {
        }

        public ScoreFormula(float basePoint, string scoreName, int grade)
        {
            BasePoint = basePoint;
            ScoreName = scoreName;
            Grade = grade;
        }

        public float BasePoint { get; set; }

        public string ScoreName { get; set; }

        public int Grade { get; set; }

        public List<LessonCoefficient> Coefficients { get; set; } = new List<LessonCoefficient>();
    }
}
