namespace PelroNia.WinClient.Forms.Sms.ESchool
{
    /// <summary>
    /// A student's absence read from e-School.
    /// </summary>
    public class AbsenceRecord
    {
        public string FullName { get; set; }
        /// <summary>
        /// Text, as read from the page; it goes into the SMS as it is.
        /// </summary>
        public string AbsentDayCount { get; set; }
        public string StudentNumber { get; set; }
    }
}
