/*
 * The grade and branch name that ClassroomService.Create posts.
 */
namespace PelroNia.WinClient.Services.Classroom
{
    public class CreateClassroomCommand
    {
        public int Grade { get; set; }
        public string Name { get; set; }
    }
}
