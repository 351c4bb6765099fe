using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Answer;

namespace PelroNia.Optic.Form
{
    public class AnswerKeyOpticalFormSection : FormLessonSection
    {
        public AnswerKeyOpticalFormSection()
        {
        }

        public AnswerKeyOpticalFormSection(int lessonId, string lessonName, int maxQuestionCount, int formPart, int listOrder)
        {
            LessonId = lessonId;
            LessonName = lessonName;
            MaxQuestionCount = maxQuestionCount;
            FormPart = formPart;
            ListOrder = listOrder;
        }

        public List<AnswerKeyQuestionAnswer> Answers { get; set; } = new List<AnswerKeyQuestionAnswer>();

        public void AddAnswer(AnswerKeyQuestionAnswer answer)
        {
            Answers.Add(answer);
        }

        public void AddAnswers(IEnumerable<AnswerKeyQuestionAnswer> answers)
        {
            Answers.AddRange(answers);
        }

        /// <summary>
        /// Returns the warning text, or an empty string when the section is valid. A question
        /// without a correct option needs a cancel action, as in the answer key entry form; a key
        /// read from a sheet can leave one blank.
        /// </summary>
        public string Validate()
        {
            var blank = Answers.FirstOrDefault(a => !char.IsLetter(a.Answer) && a.QuestionAnswerCancelAction == QuestionAnswerCancelAction.None);
            return blank == null
                ? string.Empty
                : $"{LessonName} dersinin {blank.QuestionNo} nolu sorusu için cevap ya da iptal işlemi seçiniz";
        }
    }
}
