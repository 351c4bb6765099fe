using System.Collections.Generic;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// An exam's averages, computed by the report API. Classroom dictionaries are keyed by
    /// ClassroomId; SectionAverages by the lesson name's GetDeterministicHashCode as text.
    /// </summary>
    public class ExamStatistics
    {
        public int ExamId { get; set; }
        public float AverageScore { get; set; }
        public SectionAverage TotalAverages { get; set; }
        public Dictionary<int, float> ClassroomAverageScores { get; set; }
        public Dictionary<int, int> ClassroomAttendanceCounts { get; set; }
        public Dictionary<string, SectionAverage> SectionAverages { get; set; }
    }

    public class SectionAverage
    {
        public Dictionary<int, float> ClassroomNets { get; set; }
        public Dictionary<int, float> ClassroomSuccessPercents { get; set; }
    }
}
