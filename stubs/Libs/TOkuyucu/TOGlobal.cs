// Stands in for the TOkuyucu library's message names: the client uses only the names of these
// members (in nameof) as localization keys.
namespace TOkuyucu
{
    public static class TOGlobal
    {
        public static TOCulture Culture { get; } = new TOCulture();
    }

    public class TOCulture
    {
        public string ConfirmDeleteStudentForm { get; }
        public string BookletNotMarked { get; }
        public string StudentOpticalFormGradeMismatch { get; }
        public string ScanResultsSaved { get; }
        public string ChooseExam { get; }
    }
}
