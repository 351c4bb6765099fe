using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Score;

namespace PelroNia.Optic.Form
{
    /// <summary>
    /// The answer key of one booklet of an exam.
    /// </summary>
    public class AnswerKeyOpticalForm
    {
        public AnswerKeyOpticalForm()
        {
        }

        public AnswerKeyOpticalForm(char booklet, List<ScoreFormula> scoreFormulas)
        {
            Booklet = booklet;
            ScoreFormulas = scoreFormulas;
        }

        public char Booklet { get; set; }

        public List<AnswerKeyOpticalFormSection> Sections { get; set; } = new List<AnswerKeyOpticalFormSection>();

        /// <summary>
        /// May be null when the exam type has no score formulas.
        /// </summary>
        public List<ScoreFormula> ScoreFormulas { get; set; }

        /// <summary>
        /// The number of wrong answers that cancel one correct answer; 0 for none.
        /// </summary>
        public int IncorrectEliminationRate { get; set; }

        public string UserId { get; set; }

        public int SchoolId { get; set; }

        public DateTime ExamDate { get; set; }

        public string ExamTypeName { get; set; }

        public string ExamName { get; set; }

        /// <summary>
        /// True when no section holds an answer.
        /// </summary>
        public bool Empty => !Sections.Any(s => s.Answers.Any());

        /// <summary>
        /// A section without answers is left out, so a key can cover fewer lessons than its form.
        /// </summary>
        public void AddSection(AnswerKeyOpticalFormSection section)
        {
            if (section.Answers.Count > 0)
            {
                Sections.Add(section);
            }
        }

        /// <summary>
        /// Expands a key whose questions are mapped to the numbers of other booklets
        /// (QuestionNoBookletB/C/D) into this key plus one key per mapped booklet, each holding the
        /// same answers under that booklet's numbers. Unmapped questions keep their number. A key
        /// with no mapping comes back alone.
        /// </summary>
        public List<AnswerKeyOpticalForm> Expand()
        {
            var forms = new List<AnswerKeyOpticalForm> { this };
            var mappings = new (char Booklet, Func<AnswerKeyQuestionAnswer, int> QuestionNo)[]
            {
                ('B', a => a.QuestionNoBookletB),
                ('C', a => a.QuestionNoBookletC),
                ('D', a => a.QuestionNoBookletD)
            };

            foreach (var mapping in mappings)
            {
                var questionNo = mapping.QuestionNo;
                if (!Sections.SelectMany(s => s.Answers).Any(a => questionNo(a) > 0))
                {
                    continue;
                }

                var form = new AnswerKeyOpticalForm(mapping.Booklet, ScoreFormulas)
                {
                    IncorrectEliminationRate = IncorrectEliminationRate,
                    UserId = UserId,
                    SchoolId = SchoolId,
                    ExamDate = ExamDate,
                    ExamTypeName = ExamTypeName,
                    ExamName = ExamName
                };

                foreach (var section in Sections)
                {
                    var bookletSection = new AnswerKeyOpticalFormSection(section.LessonId, section.LessonName, section.MaxQuestionCount, section.FormPart, section.ListOrder);
                    bookletSection.AddAnswers(section.Answers
                        .Select(a => new AnswerKeyQuestionAnswer(questionNo(a) > 0 ? questionNo(a) : a.QuestionNo, a.Answer)
                        {
                            SubjectId = a.SubjectId,
                            SubjectName = a.SubjectName,
                            QuestionAnswerCancelAction = a.QuestionAnswerCancelAction
                        })
                        .OrderBy(a => a.QuestionNo));
                    form.Sections.Add(bookletSection);
                }

                forms.Add(form);
            }

            return forms;
        }
    }
}
