using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Score;

namespace PelroNia.Optic.Form
{
    /// <summary>
    /// A student's scanned sheet for an exam, with its evaluation.
    /// </summary>
    public class StudentOpticalForm
    {
        public StudentOpticalForm()
        {
            CreateDateTimeUtc = DateTime.UtcNow;
        }

        public StudentOpticalForm(char booklet)
            : this()
        {
            Booklet = booklet;
        }

        public string Id { get; set; }
        public string UserId { get; set; }
        public int SchoolId { get; set; }
        public char Booklet { get; set; }
        public DateTime CreateDateTimeUtc { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public int DistrictId { get; set; }
        public string DistrictName { get; set; }
        public string SchoolName { get; set; }
        public int ClassroomId { get; set; }
        public string Classroom { get; set; }
        public int Grade { get; set; }
        public int ExamId { get; set; }
        public DateTime ExamDate { get; set; }
        public string ExamName { get; set; }
        public Guid ScanSessionReportId { get; set; }
        public int StudentId { get; set; }
        public int StudentNumber { get; set; }
        public string StudentFirstName { get; set; }
        public string StudentLastName { get; set; }
        public string CitizenshipIdentity { get; set; }

        public List<StudentOpticalFormSection> Sections { get; set; } = new List<StudentOpticalFormSection>();

        public int QuestionCount { get; set; }
        public int CorrectCount { get; set; }
        public int WrongCount { get; set; }
        public int EmptyCount { get; set; }
        public float Net { get; set; }
        public float SuccessPercent { get; set; }

        /// <summary>
        /// The main score: the first score of the grade's formulas, or the success percent when
        /// the exam has no formula for the grade.
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// Score by formula name.
        /// </summary>
        public Dictionary<string, float> Scores { get; set; } = new Dictionary<string, float>();

        /// <summary>
        /// Ranks, filled by the report server; null on a form not yet stored.
        /// </summary>
        public IEnumerable<StudentOrder> Orders { get; set; }

        public List<StudentSubjectDetail> StudentSubjectDetails { get; set; }

        /// <summary>
        /// Builds the sections of the scanned part from the key's sections of that part, in key
        /// order. Each section takes its answers from the marks in turn and then skips the rest of
        /// its block (MaxQuestionCount rows); missing marks count as blank.
        /// </summary>
        public void SetFromScanOutput(ScanOutput scanOutput, AnswerKeyOpticalForm answerKeyForm)
        {
            StudentNumber = scanOutput.StudentNumber;
            Booklet = scanOutput.Booklet;
            Sections = new List<StudentOpticalFormSection>();

            var start = 0;
            foreach (var keySection in answerKeyForm.Sections.Where(s => s.FormPart == scanOutput.Part))
            {
                var section = new StudentOpticalFormSection
                {
                    LessonName = keySection.LessonName,
                    ListOrder = keySection.ListOrder,
                    FormPart = keySection.FormPart
                };

                var keyAnswers = keySection.Answers.OrderBy(a => a.QuestionNo).ToList();
                for (var i = 0; i < keyAnswers.Count; i++)
                {
                    var mark = start + i < scanOutput.Answers.Count ? scanOutput.Answers[start + i] : ' ';
                    var answer = new QuestionAnswer(keyAnswers[i].QuestionNo, mark)
                    {
                        QuestionAnswerCancelAction = keyAnswers[i].QuestionAnswerCancelAction
                    };
                    answer.SetCorrectAnswer(keyAnswers[i]);
                    section.Answers.Add(answer);
                }

                start += Math.Max(keySection.MaxQuestionCount, keyAnswers.Count);
                Sections.Add(section);
            }
        }

        /// <summary>
        /// Merges the sections of another piece of the sheet: a section of the same lesson is
        /// replaced in place, the others are appended.
        /// </summary>
        public void AddSections(IEnumerable<StudentOpticalFormSection> sections)
        {
            foreach (var section in sections.ToList())
            {
                var index = Sections.FindIndex(s => s.LessonName == section.LessonName);
                if (index >= 0)
                {
                    Sections[index] = section;
                }
                else
                {
                    Sections.Add(section);
                }
            }
        }

        /// <summary>
        /// Recomputes every answer, section and total, the subject details and the scores of the
        /// formulas for the form's grade (base point plus each coefficient times the lesson's
        /// net). A rate of 0 eliminates nothing.
        /// </summary>
        public void Evaluate(int incorrectEliminationRate, List<ScoreFormula> scoreFormulas)
        {
            foreach (var section in Sections)
            {
                section.Evaluate(incorrectEliminationRate);
            }

            QuestionCount = Sections.Sum(s => s.QuestionCount);
            CorrectCount = Sections.Sum(s => s.CorrectCount);
            WrongCount = Sections.Sum(s => s.WrongCount);
            EmptyCount = Sections.Sum(s => s.EmptyCount);
            Net = Sections.Sum(s => s.Net);
            SuccessPercent = GetSuccessPercent(Net, QuestionCount);

            StudentSubjectDetails = Sections
                .SelectMany(s => s.Answers
                    .Where(a => a.SubjectId > 0 && a.Result != QuestionAnswerResult.Canceled)
                    .Select(a => new { s.LessonName, Answer = a }))
                .GroupBy(x => new { x.LessonName, x.Answer.SubjectName })
                .Select(g => new StudentSubjectDetail
                {
                    Lesson = g.Key.LessonName,
                    Subject = g.Key.SubjectName,
                    QuestionCount = g.Count(),
                    CorrectCount = g.Count(x => x.Answer.Result == QuestionAnswerResult.Correct),
                    WrongCount = g.Count(x => x.Answer.Result == QuestionAnswerResult.Wrong),
                    EmptyCount = g.Count(x => x.Answer.Result == QuestionAnswerResult.NotIcaretedCorrectly)
                })
                .ToList();

            Scores = new Dictionary<string, float>();
            foreach (var formula in scoreFormulas?.Where(f => f.Grade == Grade) ?? Enumerable.Empty<ScoreFormula>())
            {
                Scores[formula.ScoreName] = formula.BasePoint + formula.Coefficients
                    .Sum(c => c.Coefficient * (Sections.FirstOrDefault(s => s.LessonName == c.Lesson)?.Net ?? 0));
            }

            var mainFormula = scoreFormulas?.FirstOrDefault(f => f.Grade == Grade);
            Score = mainFormula != null ? Scores[mainFormula.ScoreName] : SuccessPercent;
        }

        /// <summary>
        /// The general rank of the first score ranking, or of the NET ranking when there is no
        /// score ranking; 0 while the form has no ranks.
        /// </summary>
        public int GetGeneralOrder()
        {
            var order = Orders?.FirstOrDefault(o => o.Name != "NET") ?? Orders?.FirstOrDefault(o => o.Name == "NET");
            return order?.GeneralOrder ?? 0;
        }

        internal static float GetNet(int correctCount, int wrongCount, int incorrectEliminationRate)
        {
            return incorrectEliminationRate > 0
                ? correctCount - (float)wrongCount / incorrectEliminationRate
                : correctCount;
        }

        internal static float GetSuccessPercent(float net, int questionCount)
        {
            return questionCount > 0 ? net * 100 / questionCount : 0;
        }
    }
}
