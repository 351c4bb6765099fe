namespace PelroNia.WinClient.Services.Report.ResultListReport
{
    /// <summary>
    /// A lesson of the joined (secondary) exam in a result list row: only its net is shown.
    /// </summary>
    public class SecondarySection
    {
        public SecondarySection(string lessonName, float net)
        {
            LessonName = lessonName;
            Net = net;
        }

        public string LessonName { get; }
        public float Net { get; }
    }
}
