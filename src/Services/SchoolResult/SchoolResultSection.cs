namespace PelroNia.WinClient.Services.SchoolResult
{
    /// <summary>
    /// One lesson of a school's result: the school's average counts and net, the district, city
    /// and general average nets, and the school's rank by this lesson's net at each level.
    /// </summary>
    public class SchoolResultSection
    {
        public string LessonName { get; set; }
        public int QuestionCount { get; set; }
        public float CorrectCount { get; set; }
        public float WrongCount { get; set; }
        public float EmptyCount { get; set; }
        public float Net { get; set; }
        public float SuccessPercent { get; set; }
        public float DistrictAverageNet { get; set; }
        public float CityAverageNet { get; set; }
        public float GeneralAverageNet { get; set; }
        public int DistrictOrder { get; set; }
        public int CityOrder { get; set; }
        public int GeneralOrder { get; set; }
    }
}
