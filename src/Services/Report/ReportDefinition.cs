/*
 * Fixed catalogue of report kinds, each pairing a template name with a display description, a
 * landscape flag and optional page ranges. The constructors are private, so the static fields are
 * the only instances. DefaultReportDefinitions and SharedReportDefinitions group them into two
 * sets, and the equality operators compare by Name.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Report
{
    public class ReportDefinition
    {
        public static readonly ReportDefinition ClassroomList =
            new ReportDefinition("classroom-list", "Ogrenci Listesi", false);
        
        public static readonly ReportDefinition ExamResultList =
            new ReportDefinition("exam-result-list", "Sınav Sonuç Listesi", true);

        public static readonly ReportDefinition StudentExamReport =
            new ReportDefinition("student-exam-report", "Öğrenci Karnesi", false);

        public static readonly ReportDefinition StudentReport =
            new ReportDefinition("student-report", "Öğrenci Sınav Geçmişi", false);

        public static readonly ReportDefinition ClassComparisonReport =
            new ReportDefinition("class-comparison-report", "Sınıf Karsılaştırma Raporu", false);

        /// <summary>
        /// The only definition given page ranges, here "1"; every other definition leaves
        /// PageRanges null.
        /// </summary>
        public static readonly ReportDefinition AnswerkeyReport =
            new ReportDefinition("answerkey-report", "Cevap Anahtari Raporu", false, "1");

        public static readonly ReportDefinition SmsReport =
            new ReportDefinition("sms-report", "Sms Raporu", false);
        
        public static readonly ReportDefinition QuestionAnalysisReport =
            new ReportDefinition("question-analysis-report", "Madde Analizi Raporu", false);

        public static readonly ReportDefinition StudentQuestionAnalysisReport =
            new ReportDefinition("student-question-analysis-report", "Ogrenci Soru Analizi Raporu", true);

        public static readonly ReportDefinition SchoolExamResultListReport =
            new ReportDefinition("school-exam-result-list", "Okul Sinav Sonuc Listesi", true);

        public static readonly ReportDefinition SchoolExamReport =
            new ReportDefinition("school-exam-report", "Okul Karnesi", false);

        /// <summary>
        /// Six definitions in this order; ClassroomList, StudentReport, SmsReport and the two
        /// school reports are not in it.
        /// </summary>
        public static readonly IList<ReportDefinition> DefaultReportDefinitions = new List<ReportDefinition>
        {
            ExamResultList,
            StudentExamReport,
            ClassComparisonReport,
            QuestionAnalysisReport,
            StudentQuestionAnalysisReport,
            AnswerkeyReport
        };

        /// <summary>
        /// Holds only the two school-level reports.
        /// </summary>
        public static readonly IList<ReportDefinition> SharedReportDefinitions = new List<ReportDefinition>
        {
            SchoolExamResultListReport,
            SchoolExamReport
        };

        /// <summary>
        /// Landscape and portrait definitions without page ranges go through here, passing null for
        /// PageRanges.
        /// </summary>
        private ReportDefinition(string name, string description, bool landscape) : this(name, description, landscape, null)
        {
           
        }

        private ReportDefinition(string name, string description, bool landscape, string pageRanges)
        {
            Name = name;
            Description = description;
            PageRanges = pageRanges;
            Landscape = landscape;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }

        public string PageRanges { get; }

        public bool Landscape { get; private set; }

        /// <summary>
        /// Compares by Name only, so two instances with equal names are equal; each operand is
        /// dereferenced, so neither may be null.
        /// </summary>
        public static bool operator ==(ReportDefinition obj1, ReportDefinition obj2) => obj1.Name == obj2.Name;

        public static bool operator !=(ReportDefinition obj1, ReportDefinition obj2) => obj1.Name != obj2.Name;
    }
}
