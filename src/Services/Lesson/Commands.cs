/*
 * Request bodies that LessonService and UnitService send to create or rename lessons, units and
 * subjects.
 */
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Lesson
{
    public class CreateLessonCommand : Command
    {
        public string Name { get; set; }
    }

    public class EditLessonCommand : Command
    {
        public int LessonId { get; set; }
        public string NewName { get;  set; }
    }

    public class CreateUnitCommand : Command
    {
        public string Name { get; set; }
        public int Grade { get; set; }
        public int LessonId { get; set; }
    }

    public class EditUnitCommand : Command
    {
        public int UnitId { get; set; }
        public string NewName { get; set; }
    }

    public class AddSubjectCommand : Command
    {
        public string Name { get; set; }
        /// <summary>
        /// UnitService.AddSubject also puts this id into the request route.
        /// </summary>
        public long UnitId { get;  set; }
    }

    public class EditSubjectCommand : Command
    {
        /// <summary>
        /// UnitService.EditSubject builds its route from this id, e.g. 5 gives
        /// api/v1/units/5/subjects.
        /// </summary>
        public int UnitId { get; set; }
        public int SubjectId { get; set; }
        public string NewName { get; set; }
    }
}
