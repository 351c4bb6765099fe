/*
 * Lesson returned by the lessons API: id, name and shared flag.
 */
namespace PelroNia.WinClient.Services.Lesson
{
    public class LessonModel
    {
        public int Id { get; set; }
        public string Name { get;  set; }
        public bool Shared { get;  set; }
    }
}
