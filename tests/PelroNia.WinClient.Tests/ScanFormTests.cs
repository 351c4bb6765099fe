/*
 * Drives the file and camera scanning windows end to end against the shared test server. Each test
 * signs in, builds a classroom, students and an exam with answer keys, and writes sheet text files
 * for the reader. It then works the window's controls and checks both the grid and what the server
 * stored. Answering uses a timer to answer the dialogs the windows open, and WaitFor pumps the
 * message loop so that reads, saves and grid updates can finish before assertions. Where no
 * control exposes a private field or handler of ScanFormBase or frmFileScan, the tests reach it by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PelroNia.Omr;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Forms.Scan;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Services.User;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace PelroNia.WinClient.Tests
{
    /// <summary>
    /// The scanning windows under Xvfb, each for a school whose licence can scan: the reader
    /// stand-in raises FormRead into the flow of ScanFormBase, and the forms go to the stand-in server.
    /// </summary>
    [Collection("server")]
    public class ScanFormTests
    {
        /// <summary>
        /// Full path of the folder the camera window watches for sheet files, taken from the test
        /// configuration.
        /// </summary>
        private static readonly string CameraFolder = Path.GetFullPath(ConfigurationManager.AppSettings["StandInCameraFolder"]);
        /// <summary>
        /// One hundred answers, 25 each of A, B, C and D in order; with FrmDeneme's four lessons of
        /// 25 questions, each lesson's key is a single letter.
        /// </summary>
        private static readonly string KeyA = new string('A', 25) + new string('B', 25) + new string('C', 25) + new string('D', 25);
        /// <summary>
        /// Booklet B's key is fifty D then fifty C, so a sheet is only all right against its own
        /// booklet's key.
        /// </summary>
        private static readonly string KeyB = new string('D', 50) + new string('C', 50);
        private readonly StandInServer _server;

        public ScanFormTests(StandInServer server)
        {
            _server = server;
        }

        /// <summary>
        /// The client's optical form service, used to read back what the windows saved.
        /// </summary>
        private static OpticalFormService Forms => Singleton<OpticalFormService>.Instance;

        [Fact]
        public void SheetFilesAreReadByTheirBookletsKeyCorrectedDeletedSavedAndComeBack()
        {
            // Two booklets, so each sheet's booklet letter picks the key that scores it.
            var exam = SchoolWithExam("admin@okul.example", "admin123", "FrmDeneme", Key('A', "FrmDeneme", 0, KeyA), Key('B', "FrmDeneme", 0, KeyB));
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The exam's elimination rate of 3 makes three wrong answers cancel one right. Sheet 2
            // therefore nets 50 - 25/3 = 41.67, and sheet 4, with three wrong at the start, nets
            // 97 - 1 = 96; sheet 3's number holds a letter O and gives no row.
            var files = new[]
            {
                Sheet(folder, "1.txt", 1001, 'A', 0, KeyA),
                // Against key B: 50 right, 25 wrong, 25 empty.
                Sheet(folder, "2.txt", 1002, 'B', 0, KeyB.Substring(0, 50) + new string('A', 25) + new string('.', 25)),
                Sheet(folder, "3.txt", "1O3", 'A', 0, KeyA),
                // Not a student yet: the new student dialog opens with the number and is saved.
                Sheet(folder, "4.txt", 1004, 'A', 0, "DDD" + KeyA.Substring(3))
            };

            using (var form = new frmFileScan())
            {
                var grdForms = Find<DataGridView>(form, "grdForms");
                // Instead of going through the file picker, the sheet paths go straight into the
                // window's private _files field.
                Action setFiles = () => typeof(frmFileScan).GetField("_files", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, files);
                // Başla with the exam's name erased warns and leaves the choice open.
                form.Show();
                setFiles();
                // As erasing the name with the keyboard does under Mono: no selection, and no SelectedIndexChanged.
                typeof(ComboBox).GetField("selected_index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Find<ComboBox>(form, "cbExam"), -1);
                // The warning box is closed with OK, and no reading starts.
                Answering(DialogResult.OK, () => Find<Button>(form, "btnStart").PerformClick());
                Assert.True(Find<ComboBox>(form, "cbExam").Enabled);

                // Three rows come from four files; the grid lists the newest read first, so 1004
                // leads.
                Start(form, exam, setFiles, () => grdForms.Rows.Count == 3);
                Assert.Equal(new[] { "1004 Yeni Öğrenci 96", "1002 Ayşe Demir 41.67", "1001 Ali Yılmaz 100" }, Rows(grdForms));

                // The last form read is shown; its wrong first answer is corrected.
                var grdResult = Find<DataGridView>(form, "grdResult");
                // In grdResult, columns 1-3 of row 0 hold the right, wrong and empty counts of the
                // first lesson, and column 6 holds its first answer. Student 1004 started there
                // with 22 right, so turning that D into A gives 23.
                grdResult.CurrentCell = grdResult[6, 0];
                grdResult.BeginEdit(true);
                grdResult.EditingControl.Text = "A";
                Assert.True(grdResult.EndEdit());
                // WaitFor lets the re-scoring after the edit finish before the value is read.
                WaitFor(() => (int)grdResult[1, 0].Value == 23);
                Assert.Equal(23, grdResult[1, 0].Value);
                // A cleared answer is a blank: the second wrong answer becomes empty.
                grdResult.CurrentCell = grdResult[7, 0];
                grdResult.BeginEdit(true);
                grdResult.EditingControl.Text = string.Empty;
                Assert.True(grdResult.EndEdit());
                // Column 7 is the second answer; clearing it moves one answer from wrong to empty,
                // leaving 23 right, 1 wrong and 1 empty.
                WaitFor(() => (int)grdResult[3, 0].Value == 1);
                Assert.Equal(new object[] { 23, 1, 1 }, new[] { grdResult[1, 0].Value, grdResult[2, 0].Value, grdResult[3, 0].Value });

                // A click on the Sil header (row -1, as .NET raises it) deletes nothing.
                Answering(DialogResult.Yes, () => typeof(ScanFormBase).GetMethod("GrdFormsOnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { grdForms, new DataGridViewCellEventArgs(grdForms.Columns["Delete"].Index, -1) }));
                // Still three rows: the handler ignores the header row even though a Yes is ready
                // for any confirm box.
                Assert.Equal(3, grdForms.Rows.Count);
                // Row 1 is 1002, the second newest; Yes confirms its deletion.
                Answering(DialogResult.Yes, () => ClickCell(grdForms, "Delete", 1));
                // Finish saves the remaining forms, and the closing message is answered with OK.
                Answering(DialogResult.OK, () => Find<Button>(form, "btnFinish").PerformClick());
            }

            var stored = Forms.GetStudentOpticalFormsByExamId(exam.Id);
            // Student 1004 was saved with the corrections: 98 right and 1 wrong give 98 - 1/3 =
            // 97.67.
            Assert.Equal(new[] { "1001 100", "1004 97.67" }, stored.Select(f => $"{f.StudentNumber} {Net(f.Net)}").OrderBy(f => f));
            // The general order ranks the forms by net, highest first.
            Assert.Equal(new[] { 1, 2 }, stored.OrderByDescending(f => f.Net).Select(f => f.GetGeneralOrder()));
            // A later form of another student with the number 1004, listed first: its own row is the one deleted.
            Forms.Save(new List<StudentOpticalForm> { new StudentOpticalForm('A') { ExamId = exam.Id, StudentNumber = 1004, StudentFirstName = "Eski", StudentLastName = "Form", CreateDateTimeUtc = DateTime.UtcNow.AddDays(1) } });

            // A fresh window loads the exam's forms from the server once the exam is selected.
            using (var form = new frmFileScan())
            {
                form.Show();
                Select(form, exam);
                var grdForms = Find<DataGridView>(form, "grdForms");
                // The extra form has no answers, so its net is 0, and its later creation time puts
                // it first.
                Assert.Equal("1004 Eski Form 0", Rows(grdForms).First());
                // Deleting row 0 removes only that form; the corrected 1004 form stays.
                Answering(DialogResult.Yes, () => ClickCell(grdForms, "Delete", 0));
                Assert.Equal(new[] { "1004 Yeni Öğrenci 97.67", "1001 Ali Yılmaz 100" }, Rows(grdForms));
                form.Close();
            }

            // The server keeps the two forms the second window still lists.
            Assert.Equal(2, Forms.GetStudentOpticalFormsByExamId(exam.Id).Count);
        }

        [Fact]
        public void TheCameraReadsSheetsPutInItsFolderAndTheTwoPiecesOfAnLgsFormMakeOneForm()
        {
            var part1 = new string('A', 50);
            var part2 = new string('B', 40);
            // Part 1's key holds 50 answers and part 2's key holds 40, split over the lessons of
            // each part.
            var exam = SchoolWithExam("okul@okul.example", "okul123", "FrmLgsTwoPiece", Key('A', "FrmLgsTwoPiece", 1, part1, 2, part2));

            using (var form = new frmCameraScan())
            {
                var grdForms = Find<DataGridView>(form, "grdForms");
                // There is no file source and the condition is already true, so Start returns at
                // once; the sheets are dropped in afterwards while the camera runs.
                Start(form, exam, () => { }, () => true);
                // Part 1 is read with an unused block at marks 31-40.
                Sheet(CameraFolder, Guid.NewGuid() + ".txt", 1001, 'A', 1, part1.Substring(0, 30) + "CCCCCCCCCC" + part1.Substring(30));
                WaitFor(() => grdForms.Rows.Count == 1);
                Assert.Equal(new[] { "1001 Ali Yılmaz 50" }, Rows(grdForms));
                // Twenty right and twenty blank add 20, with no wrong answers to cancel: 50 + 20 =
                // 70.
                Sheet(CameraFolder, Guid.NewGuid() + ".txt", 1001, 'A', 2, part2.Substring(0, 20) + new string('.', 20));
                // Still one row: the second piece joins the student's existing form instead of
                // adding a row.
                WaitFor(() => Rows(grdForms).Single().EndsWith(" 70"));
                Assert.Equal(new[] { "1001 Ali Yılmaz 70" }, Rows(grdForms));
                Answering(DialogResult.OK, () => Find<Button>(form, "btnFinish").PerformClick());
            }

            var stored = Forms.GetStudentOpticalFormsByExamId(exam.Id).Single();
            // Four sections from part 1 and two from part 2 sit on the one stored form.
            Assert.Equal(new[] { 1, 1, 1, 1, 2, 2 }, stored.Sections.Select(s => s.FormPart));
        }

        [Fact]
        public void PreProcessAnswersCutsTheDroppedBlockOfATwoPieceFormAndTheSectionsTheKeyLacks()
        {
            // Signs in with the default account so that the form type list can be fetched; no exam
            // is needed.
            _server.SignIn();
            var types = Singleton<OpticalFormTypeService>.Instance.GetList();
            // A bare ScanFormBase: only its form type field is set, and PreProcessAnswers is then
            // called directly.
            using (var form = new ScanFormBase())
            {
                // Sets the window's form type, builds booklet A's key from only the given lesson
                // ids, and returns the answers PreProcessAnswers keeps for one sheet of the given
                // part.
                string Trimmed(string code, int part, string marks, params int[] keyLessons)
                {
                    var type = types.Single(t => t.Code == code);
                    typeof(ScanFormBase).GetField("_opticalFormType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, type);
                    var key = new AnswerKeyOpticalForm('A', null);
                    key.Sections.AddRange(type.FormLessonSections.Where(s => keyLessons.Contains(s.LessonId)).Select(s => s.ToAnswerKeyOpticalFormSection()));
                    var answers = typeof(ScanFormBase).GetMethod("PreProcessAnswers", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { new FormReadEventArgs(false, 'A', 1, part, marks), key });
                    // The result is taken as a sequence of characters and joined for comparison.
                    return string.Concat((IEnumerable<char>)answers);
                }

                // Sixty marks in blocks of 20, 10, 10, 10 and 10; the x block stands at marks
                // 31-40.
                var lgsPart1 = new string('T', 20) + new string('S', 10) + new string('x', 10) + new string('D', 10) + new string('I', 10);
                // Part 1 drops marks 31-40; a part-1 lesson missing from the key loses its block.
                Assert.Equal(new string('T', 20) + new string('S', 10) + new string('D', 10) + new string('I', 10), Trimmed("FrmLgsTwoPiece", 1, lgsPart1, 1, 4, 5, 6, 2, 3));
                // With lesson 4 left out of the key, its S block is cut too, besides the dropped
                // block.
                Assert.Equal(new string('T', 20) + new string('D', 10) + new string('I', 10), Trimmed("FrmLgsTwoPiece", 1, lgsPart1, 1, 5, 6, 2, 3));
                // Part 2 has no dropped block, and with its lessons in the key nothing is cut.
                Assert.Equal("MMFF", Trimmed("FrmLgsTwoPiece", 2, "MMFF", 1, 2, 3));
                // A one-piece form loses the blocks of the lessons missing from the key.
                var deneme = new string('T', 25) + new string('M', 25) + new string('F', 25) + new string('S', 25);
                // With lessons 2 and 4 missing, the M and S blocks go and T and F stay.
                Assert.Equal(new string('T', 25) + new string('F', 25), Trimmed("FrmDeneme", 0, deneme, 1, 3));
                // With every lesson in the key, the marks pass through unchanged.
                Assert.Equal(deneme, Trimmed("FrmDeneme", 0, deneme, 1, 2, 3, 4));
            }
        }

        /// <summary>
        /// Signs in as a school whose licence can scan and makes the class 8/T with the students
        /// 1001 and 1002 and an exam with the keys.
        /// </summary>
        private ExamModel SchoolWithExam(string email, string password, string formType, params AnswerKeyOpticalForm[] keys)
        {
            // The classroom, students and exam below are all made under the school signed in here.
            _server.SignIn(email, password);

            var classroom = StandInServer.NewClassroom(8, "T");
            foreach (var (number, first, last) in new[] { (1001, "Ali", "Yılmaz"), (1002, "Ayşe", "Demir") })
            {
                Singleton<StudentService>.Instance.Create(new CreateStudentCommand
                {
                    FirstName = first, LastName = last, ClassroomId = classroom.Id, StudentNumber = number, Source = SourceTypes.Single, Contacts = new List<Contact>()
                });
            }

            var exams = Singleton<ExamService>.Instance;
            // ExamTypeId is 1 for FrmDeneme and 2 otherwise; IncorrectEliminationRate 3 is what
            // makes three wrong answers cost one right in the nets checked above.
            Assert.True(exams.Create(new CreateExamCommand
            {
                Name = "SINAV " + formType, ExamTypeId = formType == "FrmDeneme" ? 1 : 2, ApplicableFormTypeCode = formType, ExamDate = new DateTime(2026, 3, 5),
                IncorrectEliminationRate = 3, AnswerFormFormat = 1, ExamBookletTypeId = keys.Length, AnswerKeyOpticalForms = keys.ToList()
            }).IsSuccess);
            // The exam is found by its name, which carries the form type code; Single fails if two
            // exams share that name.
            return exams.GetList().Single(e => e.Name == "SINAV " + formType);
        }

        /// <summary>
        /// A key holding every lesson of the form type's parts given, the answers in form order.
        /// </summary>
        private static AnswerKeyOpticalForm Key(char booklet, string formType, params object[] partsAndAnswers)
        {
            var key = new AnswerKeyOpticalForm(booklet, null);
            var type = Singleton<OpticalFormTypeService>.Instance.GetList().Single(t => t.Code == formType);
            // The params come in pairs: a form part number, then the answer string for that part.
            for (var i = 0; i < partsAndAnswers.Length; i += 2)
            {
                var answers = ((string)partsAndAnswers[i + 1]).AsEnumerable();
                // The part's lessons, in the form type's order, consume the answer string in turn.
                foreach (var lesson in type.FormLessonSections.Where(s => s.FormPart == (int)partsAndAnswers[i]))
                {
                    var section = lesson.ToAnswerKeyOpticalFormSection();
                    // Each lesson takes up to MaxQuestionCount answers, numbered from 1 within the
                    // lesson; a short string leaves later lessons with fewer answers or none.
                    section.AddAnswers(answers.Take(lesson.MaxQuestionCount).Select((a, n) => new AnswerKeyQuestionAnswer(n + 1, a)));
                    answers = answers.Skip(lesson.MaxQuestionCount);
                    key.AddSection(section);
                }
            }

            return key;
        }

        private static string Sheet(string folder, string name, object student, char booklet, int part, string marks)
        {
            var path = Path.Combine(folder, name);
            // The text layout the sheet reader parses: student number, booklet letter, form part,
            // and one character per mark with a dot for a blank.
            File.WriteAllText(path, $"student: {student}\nbooklet: {booklet}\npart: {part}\nmarks: {marks}");
            return path;
        }

        /// <summary>
        /// Shows the form, chooses the exam, sets the source, presses Başla and waits until the
        /// reads are in.
        /// </summary>
        private static void Start(Form form, ExamModel exam, Action setSource, Func<bool> read)
        {
            form.Show();
            Select(form, exam);
            setSource();
            // The click and the wait both run inside Answering, so the dialogs opened during and
            // after reading are answered with OK.
            Answering(DialogResult.OK, () =>
            {
                Find<Button>(form, "btnStart").PerformClick();
                WaitFor(read);
            });
        }

        private static void Select(Form form, ExamModel exam)
        {
            var cbExam = Find<ComboBox>(form, "cbExam");
            // The item is matched by id from the box's own list, and setting SelectedItem raises
            // the box's selection change as a user's choice would.
            cbExam.SelectedItem = cbExam.Items.Cast<ExamModel>().Single(e => e.Id == exam.Id);
        }

        /// <summary>
        /// Searches all nested controls; Single throws if the name is missing or repeated.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Each row as number, name and net, the shape the tests compare against.
        /// </summary>
        private static IEnumerable<string> Rows(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>()
            .Select(r => $"{r.Cells["Ogrenci No"].Value} {r.Cells["Adi Soyadi"].Value} {Net((float)r.Cells["Toplam Net"].Value)}").ToList();

        /// <summary>
        /// Rounded to two places and printed with a dot, so 41.666... becomes 41.67 in any culture.
        /// </summary>
        private static string Net(float net) => Math.Round(net, 2).ToString(CultureInfo.InvariantCulture);

        private static void ClickCell(DataGridView grid, string column, int row)
        {
            // Raises the grid's cell click for the given column and row, as a mouse click on that
            // cell would.
            StandInServer.Call(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
        }

        /// <summary>
        /// Runs the action while answering each dialog it opens: a new student dialog is filled in
        /// and saved, any other dialog is closed with the answer.
        /// </summary>
        private static void Answering(DialogResult answer, Action action)
        {
            // The timer ticks on the UI thread every 200 ms; a modal dialog runs its own message
            // loop, so the timer still fires while the action is blocked in ShowDialog.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot, since answering a dialog closes it and changes
                    // OpenForms.
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (dialog is Forms.Student.frmNewStudent)
                        {
                            Find<TextBox>(dialog, "txtStudentName").Text = "Yeni";
                            Find<TextBox>(dialog, "txtStudentSurname").Text = "Öğrenci";
                            // Saving the new student closes its dialog and lets the scan carry on
                            // with that number.
                            Find<Button>(dialog, "btnNew").PerformClick();
                        }
                        else
                        {
                            // Setting DialogResult on a modal form closes it with that result.
                            dialog.DialogResult = answer;
                        }
                    }
                };
                timer.Start();
                action();
                // Returns once no modal form is left, or when WaitFor's time limit runs out.
                WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.Modal));
            }
        }

        /// <summary>
        /// Polls with the message loop running until the condition holds or 15 seconds pass; on a
        /// timeout it returns quietly and the caller's assert reports the failure.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(15);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
    }
}
