/*
 * Describes a score formula for one grade: a base point plus per-lesson coefficients. Set copies
 * another formula's values onto this one when their lesson names match.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelroNia.WinClient.Services.Score
{
    public class LessonCoefficientModel
    {
        public int LessonCoefficientId { get; set; }
        public int ExamTypeId { get; set; }
        public int LessonId { get; set; }
        public string ExamType { get; set; }
        public string Lesson { get; set; }
        public float Coefficient { get; set; }
    }

    public class ScoreFormulaModel
    {
        public int Id { get; set; }
        public float BasePoint { get; set; }
        public int Grade { get; set; }
        public int FormulaTypeId { get; set; }
        public string FormulaType { get; set; }
        public string ScoreName { get; set; }
        public List<LessonCoefficientModel> Coefficients { get; set; }

        /// <summary>
        /// Reads the exam type of the first coefficient, so it throws when Coefficients is empty.
        /// </summary>
        public int ExamTypeId => Coefficients.First().ExamTypeId;

        public void Set(ScoreFormulaModel examFormula)
        {
            BasePoint = examFormula.BasePoint;

            foreach (var coef in examFormula.Coefficients)
            {
                // Matches coefficients by lesson name; First throws if this formula has no lesson
                // that the source formula has.
                Coefficients.First(c => c.Lesson == coef.Lesson).Coefficient = coef.Coefficient;
            }
        }
    }
}
