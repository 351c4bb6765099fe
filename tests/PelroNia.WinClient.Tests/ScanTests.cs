/*
 * Tests the two answer-key scanning dialogs: one reads a sheet text file named in a text box, the
 * other takes a sheet dropped into the camera folder while it is open. Both report the booklet,
 * the form part and the answers, with a dot mark coming back as a space.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    /// <summary>
    /// In the server collection for its temporary settings folder (the camera choice is saved).
    /// </summary>
    [Collection("server")]
    public class ScanTests
    {
        private static readonly string CameraFolder = Path.GetFullPath(ConfigurationManager.AppSettings["StandInCameraFolder"]);
        /// <summary>
        /// A form type whose configuration is named FrmTest, made locally for the dialogs.
        /// </summary>
        private static readonly OpticalFormTypeModel FormType = new OpticalFormTypeModel { Code = "FrmTest", Configuration = "FrmTest" };

        public ScanTests(StandInServer server)
        {
            // Empties the camera folder before each test so that leftover sheets are not read.
            Directory.CreateDirectory(CameraFolder);
            foreach (var file in Directory.GetFiles(CameraFolder))
            {
                File.Delete(file);
            }
        }

        private static string Sheet(string folder, string name, string text)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void AnAnswerKeyIsTakenFromASheetFileMarkedWithOneOfTheExamsBooklets()
        {
            var folder = Path.GetTempPath();
            using (var form = new frmScanFromFile(FormType, ExamBookletType.All[1]))
            {
                form.Show();
                var txtFile = (TextBox)form.Controls["txtFile"];
                var btnRead = (Button)form.Controls["btnRead"];

                // Booklet C is refused: DialogResult stays None and the dialog stays open for
                // another file.
                txtFile.Text = Sheet(folder, "anahtar-C.txt", "booklet: C\nmarks: ABCD");
                btnRead.PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);

                // A lowercase b is taken as booklet B; the part line and marks are read, and the
                // dot comes back as a space.
                txtFile.Text = Sheet(folder, "anahtar-B.txt", "booklet: b\npart: 1\nmarks: AB.D");
                btnRead.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new object[] { 1, 'B', "AB D" }, new object[] { form.FormPart, form.Booklet, string.Concat(form.Answers) });
            }
        }

        [Fact]
        public void TheCameraDialogTakesTheFirstSheetPutInTheCameraFolderWhileItIsOpen()
        {
            // Written before the dialog opens, so the dialog must pass over it.
            Sheet(CameraFolder, "eski.txt", "booklet: A\nmarks: DDDD");
            using (var form = new frmScan(FormType, ExamBookletType.Single))
            {
                form.Show();
                Sheet(CameraFolder, "yeni.txt", "booklet: A\nmarks: AB.C");
                // The dialog closes itself with OK once the new sheet is read; the wait gives up
                // after 10 seconds.
                WaitFor(() => form.DialogResult == DialogResult.OK);
                form.Close();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("AB C", string.Concat(form.Answers));
            }
        }
    }
}
