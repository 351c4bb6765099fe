/*
 * Carries the fields of one report request as plain settable properties with no logic of its own.
 * Unset ints stay 0 and unset strings stay null.
 */
using System;

namespace PelroNia.WinClient.Services.Report
{
    /// <summary>
    /// A report the user asked for, kept by the report API.
    /// </summary>
    public class ReportRequest
    {
        public string UserEmail { get; set; }
        public string UserId { get; set; }
        public string ReportType { get; set; }
        public string ExportType { get; set; }
        public string ExamType { get; set; }
        public int ExamId { get; set; }
        public int SecondaryExamId { get; set; }
        public string ExamName { get; set; }
        public string Classroom { get; set; }
        public string Booklet { get; set; }
        public int StudentId { get; set; }
        public string StudentFullName { get; set; }
        public int LessonId { get; set; }
        /// <summary>
        /// Both times are named as UTC, but nothing here converts them, so whoever sets them must
        /// supply UTC values.
        /// </summary>
        public DateTime RequestDateTimeUtc { get; set; }
        public DateTime ResponseDateTimeUtc { get; set; }
    }
}
