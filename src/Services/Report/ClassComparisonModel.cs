/*
 * Builds a class comparison report from exam statistics and students' optical forms. It makes one
 * ClassResult per classroom, sorted by average score. Per-lesson averages across those classrooms
 * go into Sections, and ChartData holds, for each lesson, the classrooms' success percents. Net,
 * score, attendance and section figures are read from ExamStatistics by ClassroomId. Lowest,
 * highest and success figures are computed from the forms themselves. The Average* summary
 * properties average over List on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Services.Report
{
    public class ClassComparisonModel : ReportModelBase
    {
        public ClassComparisonModel(ExamStatistics examStatistics, IEnumerable<StudentOpticalForm> forms)
        {
            // First() throws on empty input; name, date and grade come from the first form, while
            // QuestionCount is the largest over all forms.
            ExamName = forms.First().ExamName;
            ExamDate = forms.First().ExamDate.ToDefaultDateFormat();
            QuestionCount = forms.Max(f => f.QuestionCount);
            Grade = forms.First().Grade;

            // Keyed by classroom name: the first form seen for a classroom creates its entry and
            // later forms of that classroom are skipped.
            var dict = new Dictionary<string, ClassResult>();

            // RowOrder records first-seen order and is not renumbered after the sort below.
            int rowOrder = 1;
            foreach (StudentOpticalForm form in forms)
            {
                if (!dict.ContainsKey(form.Classroom))
                {
                    // Each statistics dictionary lookup throws KeyNotFoundException if the
                    // ClassroomId or lesson key is absent. Section averages are keyed by the
                    // decimal string of the lesson name's deterministic hash. The lessons listed
                    // come from the first form of the classroom only.
                    var classResult = new ClassResult
                    {
                        RowOrder = rowOrder++,
                        
                        AverageNet = examStatistics.TotalAverages.ClassroomNets[form.ClassroomId],
                        AverageScore = examStatistics.ClassroomAverageScores[form.ClassroomId],
                        Classroom = form.Classroom,
                        HighestScore = forms.Where(f => f.ClassroomId == form.ClassroomId).Max(f => f.Score),
                        LowestScore = forms.Where(f => f.ClassroomId == form.ClassroomId).Min(f => f.Score),
                        StudentCount = examStatistics.ClassroomAttendanceCounts[form.ClassroomId],
                        SuccessPercent = forms.Where(f => f.ClassroomId == form.ClassroomId).Average(f => f.SuccessPercent),
                        Sections = form.Sections.Select(s => new ClassComparisonSection(
                            s.LessonName, 
                            form.ClassroomId,
                            examStatistics.SectionAverages[s.LessonName.GetDeterministicHashCode().ToString()])).ToList()
                    };

                    dict.Add(form.Classroom, classResult);
                }
            }

            // Sorted by AverageScore, highest first; ties keep insertion order because
            // OrderByDescending is stable.
            List = dict.Values.OrderByDescending(x => x.AverageScore).ToList();

            // Unweighted mean over classrooms per lesson: classes with 60 and 80 success percent
            // give 70 whatever their student counts.
            Sections = List.SelectMany(f => f.Sections)
                .GroupBy(s => s.LessonName)
                .Select(g => new ClassComparisonSection(
                    g.Key,
                    g.Average(s => s.AverageNet),
                    g.Average(s => s.SuccessPercent))).ToList();

            // One series per lesson; the values follow the order of the sorted List, taken only
            // from classrooms that have that lesson.
            this.ChartData = Sections.Select(s => new ChartData(s.LessonName,
                    List.Select(x => x.Classroom).ToList(),
                    List
                        .SelectMany(i => i.Sections.Where(sec => sec.LessonName == s.LessonName))
                        .Select(x => x.SuccessPercent)
                        .ToList()))
                .ToList();
        }

        public string ExamName { get; set; }

        public string ExamDate { get; set; }

        public int QuestionCount { get; set; }
        
        public int Grade { get; set; }

        /// <summary>
        /// StudentCount is int, so Average returns double and is cast; the other averages are over
        /// floats and return float.
        /// </summary>
        public float AverageStudentCount => (float)List.Average(x => x.StudentCount);

        public float AverageLowestScore => List.Average(x => x.LowestScore);
        public float AverageHighestScore => List.Average(x => x.HighestScore);
        public float AverageAverageNet => List.Average(x => x.AverageNet);
        public float AverageAverageScore => List.Average(x => x.AverageScore);
        public float AverageSuccessPercent => List.Average(x => x.SuccessPercent);

        public List<ClassResult> List { get; set; }

        public List<ChartData> ChartData { get; set; }

        public List<ClassComparisonSection> Sections { get; set; }

        /// <summary>
        /// True when the forms cover exactly one lesson.
        /// </summary>
        public bool SingleLesson => ChartData.Count == 1;
    }

    public class ClassComparisonSection
    {
        public ClassComparisonSection(string lessonName, float averageNet, float successPercent)
        {
            LessonName = lessonName;
            AverageNet = averageNet;
            SuccessPercent = successPercent;
        }

        /// <summary>
        /// Reads one classroom's net and success percent out of the lesson's SectionAverage by
        /// classroom id.
        /// </summary>
        public ClassComparisonSection(string name, int id, SectionAverage sectionAverage)
        {
            LessonName = name;
            AverageNet = sectionAverage.ClassroomNets[id];
            SuccessPercent = sectionAverage.ClassroomSuccessPercents[id];
        }

        public ClassComparisonSection()
        {
        }

        public string LessonName { get; set; }

        public float AverageNet { get; set; }

        public float SuccessPercent { get; set; }
    }

    public class ChartData
    {
        public ChartData(string lessonName, List<string> classrooms, List<float> successPercents)
        {
            LessonName = lessonName;
            Classrooms = classrooms;
            SuccessPercents = successPercents;
        }

        public string LessonName { get; set; }

        public List<string> Classrooms { get; set; }

        public List<float> SuccessPercents { get; set; }
    }

    public class ClassResult
    {
        public int RowOrder { get; set; }

        public string Classroom { get; set; }

        public int StudentCount { get; set; }

        public float LowestScore { get; set; }

        public float HighestScore { get; set; }

        public float AverageNet { get; set; }

        public float AverageScore { get; set; }

        public float SuccessPercent { get; set; }

        public List<ClassComparisonSection> Sections { get; set; }
    }
}
