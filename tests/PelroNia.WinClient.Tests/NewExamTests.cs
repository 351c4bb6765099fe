/*
 * Drives the new-exam form from start to finish. It initializes and shows `frmNewExam`, picks the
 * LGS exam type, the second form type and the two-booklet count, and gives each booklet's Türkçe
 * section one answer. It then calls the private `SetOpticalForm` and reads the private
 * `_opticalForms` list to check the keys it built. Finally, it opens the answer form for one
 * booklet button to check that correcting keys reach the answer box unsuppressed.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Forms.Exam;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    [Collection("server")]
    public class NewExamTests
    {
        private readonly StandInServer _server;

        public NewExamTests(StandInServer server)
        {
            _server = server;
        }

        [Fact]
        public void TheSaveBuildsAKeyPerBookletFromTheAnsweredSectionsWithTheFormulasOfTheExamType()
        {
            _server.SignIn();
            using (var form = new frmNewExam())
            {
                // `Initialize` runs before `Show`, and the combo boxes are set only after both.
                form.Initialize();
                form.Show();
                // Finds a control by name anywhere in the form; `Single` throws if there is not
                // exactly one.
                T Control<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();
                Control<ComboBox>("cmbExamType").SelectedItem = Singleton<ExamTypeService>.Instance.GetList().Single(t => t.Name == "LGS");
                Control<ComboBox>("cbFormTypes").SelectedIndex = 1;
                // The second entry of the booklet counts, which gives booklets A and B below.
                Control<ComboBox>("cmbExamBookletTypeCount").SelectedItem = ExamBookletType.All[1];

                // One button per section per booklet; the test expects 12.
                var buttons = Control<GroupBox>("grpAnswerKey").Controls.OfType<BookletButton>().ToList();
                foreach (var button in buttons.Where(b => b.Section.LessonName == "Türkçe"))
                {
                    // A new Türkçe section with the button's lesson id replaces the button's
                    // section.
                    var section = new AnswerKeyOpticalFormSection(button.Section.LessonId, "Türkçe", 20, 0, 1);
                    // Question 1's answer is the booklet's own letter, so booklet B's key holds
                    // 'B'.
                    section.AddAnswer(new AnswerKeyQuestionAnswer(1, button.Booklet[0]));
                    button.SetSection(section);
                }

                // Returns true when the keys were built. Only the answered Türkçe sections end up
                // in the keys, as the next assertions check.
                var saved = (bool)typeof(frmNewExam).GetMethod("SetOpticalForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                var keys = (System.Collections.Generic.List<AnswerKeyOpticalForm>)typeof(frmNewExam).GetField("_opticalForms", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                Assert.True(saved);
                Assert.Equal(12, buttons.Count);
                Assert.Equal("AB", string.Concat(keys.Select(k => k.Booklet)));
                Assert.All(keys, k => Assert.Equal("Türkçe", k.Sections.Single().LessonName));
                Assert.Equal('B', keys[1].Sections.Single().Answers.Single().Answer);
                // The formulas come from the LGS exam type, one for each grade from 5 to 8.
                Assert.Equal(new[] { "Puan (5. Sınıf)", "Puan (6. Sınıf)", "Puan (7. Sınıf)", "Puan (8. Sınıf)" }, keys[0].ScoreFormulas.Select(f => f.ScoreName));

                // The answer box of a section lets Backspace and Delete through, so a typed answer can be corrected.
                using (var answerForm = new frmAnswerForm(buttons[0], (AnswerFormFormat)Control<ComboBox>("cmbAnswerKeyEntryType").SelectedItem, ExamBookletType.All[1],
                    (OpticalFormTypeModel)Control<ComboBox>("cbFormTypes").SelectedItem))
                {
                    // Both keys go through the text box's protected `OnKeyDown`;
                    // `SuppressKeyPress` staying false shows they were not blocked.
                    var presses = new[] { new KeyEventArgs(Keys.Back), new KeyEventArgs(Keys.Delete) };
                    foreach (var press in presses)
                    {
                        StandInServer.Call(answerForm.Controls.Find("txtAnswers", true).Single(), "OnKeyDown", press);
                    }

                    Assert.All(presses, press => Assert.False(press.SuppressKeyPress));
                }
            }
        }
    }
}
