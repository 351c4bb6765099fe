/*
 * A unit of one lesson in one grade together with its subjects; each subject can carry its unit's
 * name for display.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Lesson
{
    public class UnitModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Grade { get; set; }
        public int LessonId { get; set; }
        public string Lesson { get; set; }
        public List<SubjectModel> Subjects { get; set; }
    }

    public class SubjectModel
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Set by UnitService from the subject's unit.
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// A null or empty UnitName gives just Name; for example, UnitName "U" and Name "S" give "U
        /// - S".
        /// </summary>
        public string FullName => string.IsNullOrEmpty(UnitName) ? Name : $"{UnitName} - {Name}";
    }
}
