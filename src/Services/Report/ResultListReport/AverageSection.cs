/*
 * Holds one lesson's average correct, wrong, net and empty figures with their percentages, as a
 * plain data object for a results report.
 */
namespace PelroNia.WinClient.Services.Report.ResultListReport
{
    public class AverageSection
    {
        public AverageSection(string lessonName, float correct, float wrong, float net, float empty
            , float correctPercent, float wrongPercent, float netPercent, float emptyPercent )
        {
            LessonName = lessonName;
            Correct = correct;
            Wrong = wrong;
            Net = net;
            Empty = empty;
            // Only the percentages are clamped here, so -12.5 is stored as 0; the four counts are
            // stored unchanged even when negative.
            CorrectPercent = correctPercent < 0 ? 0 : correctPercent;
            WrongPercent = wrongPercent < 0 ? 0 : wrongPercent;
            NetPercent = netPercent < 0 ? 0 : netPercent;
            EmptyPercent = emptyPercent < 0 ? 0 : emptyPercent;
        }

        public string LessonName { get; set; }
        public float Correct { get; set; }
        public float Wrong { get; set; }
        public float Net { get; set; }
        public float Empty { get; set; }
        /// <summary>
        /// The clamp applies only in the constructor; values assigned through these setters are
        /// stored as given.
        /// </summary>
        public float CorrectPercent { get; set; }
        public float WrongPercent { get; set; }
        public float NetPercent { get; set; }
        public float EmptyPercent { get; set; }
    }
}
