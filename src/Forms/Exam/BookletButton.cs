/*
 * A Windows Forms button that stands for one lesson section's answer key, either for the whole
 * lesson (booklet "A", lesson name, wide) or for one booklet (its letter, small). It starts red
 * with black text, and SetSection turns it green with white text once it gets a section that has
 * answers.
 */
using System.Drawing;
using System.Windows.Forms;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.Exam
{
    public class BookletButton : Button
    {
        public BookletButton(FormLessonSectionReadModel section, int x, int y)
        {
            // The lesson-wide button always uses booklet "A", so its Name equals that of a
            // per-booklet "A" button for the same lesson.
            Booklet = "A";
            Section = section.ToAnswerKeyOpticalFormSection();
            Text = section.Lesson;
            Name = $@"{section.LessonId}_{Booklet}";
            Location = new Point(x, y);
            BackColor = Color.Red;
            ForeColor = Color.Black;
            Size = new Size(150, 30);
        }

        public BookletButton(string booklet, FormLessonSectionReadModel section, int x, int y)
        {
            Booklet = booklet;
            Section = section.ToAnswerKeyOpticalFormSection();
            Text = booklet.ToUpper();
            Name = $@"{section.LessonId}_{booklet}";
            Location = new Point(x, y);
            BackColor = Color.Red;
            ForeColor = Color.Black;
            Size = new Size(30, 30);
        }

        /// <summary>
        /// Key puts the booklet first and reads the lesson id from the current Section, which
        /// SetSection can replace.
        /// </summary>
        public string Key => $@"{Booklet}_{Section.LessonId}";
        public string Booklet { get; }
        public AnswerKeyOpticalFormSection Section { get; private set; }

        public void SetSection(AnswerKeyOpticalFormSection section)
        {
            // A null section or one with no answers is ignored, so Section and the colors stay as
            // they were.
            if (section == null || section.Answers.Count == 0)
                return;

            Section = section;

            BackColor = Color.Green;
            ForeColor = Color.White;
        }
    }
}
