namespace PelroNia.WinClient.Services.Classroom
{
    /// <summary>
    /// A classroom of the school; a grade of 9 and a name of A make "9/A".
    /// </summary>
    public class ClassroomModel
    {
        public int Id { get; set; }
        public int Grade { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Equals StudentModel.Classroom for the classroom's students.
        /// </summary>
        public string FullName => $"{Grade}/{Name}";
        public bool HighSchool => Grade > 8;
    }
}
