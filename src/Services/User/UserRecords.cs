/*
 * Per-user counts of lessons, students, classrooms and exams from the record-counts endpoint.
 */
namespace PelroNia.WinClient.Services.User
{
    public class UserRecords
    {
        public int LessonCount { get; set; }
        public int StudentCount { get; set; }
        public int ClassroomCount { get; set; }
        public int ExamCount { get; set; }
    }
}
