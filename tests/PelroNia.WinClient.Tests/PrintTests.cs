/*
 * Prints optical forms through the print window and through the printer class, then reads the
 * result back. Written PDFs under output are split into page images, and each image is scanned for
 * dark pixels, which must all lie near a text place of the form definition. Tests first sign in as
 * a new school and create classrooms and students, which the window lists and fills sheets from.
 * One test sends a job to the virtual printer and waits for the file cups-pdf writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PelroNia.WinClient.Forms.OpticalForms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    /// <summary>
    /// Prints through frmPrint as the user does, with the seeded form types (their pictures are
    /// downloaded from the stand-in server), and reads back what was written.
    /// </summary>
    [Collection("server")]
    public class PrintTests
    {
        /// <summary>
        /// Places and SrcPlaces look their definitions up again through the form type service on
        /// each use.
        /// </summary>
        private static OpticalFormTextLocation Places => Definition("FrmTest").TextLocation;
        private static OpticalFormTextLocation SrcPlaces => Definition("SRC").TextLocation;
        private readonly StandInServer _server;

        public PrintTests(StandInServer server)
        {
            _server = server;
        }

        [Fact]
        public void FiveEmptyFormsArePrintedToPdf()
        {
            _server.SignInAsNewSchool();
            // The file is named after the class selected, though the sheets are empty.
            StandInServer.NewClassroom(5, "A");
            var pages = PrintToPdf(new[] { "FrmTest" }, form => form.txtStudentCount.Text = "5", "5A_1.pdf");

            Assert.Equal(5, pages.Count);
            // An empty list here means the page has no dark pixel at all, because Ink fails on any
            // dark pixel away from every place.
            Assert.All(pages, page => Assert.Empty(Ink(page, Places)));
        }

        [Fact]
        public void FilledFormsArePrintedForAClassAndForAllBranchesOfAGrade()
        {
            _server.SignInAsNewSchool();
            var nineA = StandInServer.NewClassroom(9, "A");
            StandInServer.NewClassroom(9, "B");
            StandInServer.NewClassroom(10, "A");
            AddStudent(nineA, 7);
            AddStudent(nineA, 8);
            AddStudent(Classrooms().Single(c => c.FullName == "9/B"), 9);
            AddStudent(Classrooms().Single(c => c.FullName == "10/A"), 10);
            var filled = new[] { Places.Name, Places.Surname, Places.Class, Places.StudentNo, Places.ExamName };

            // 9/A holds students 7 and 8, so there are two sheets, each with the five filled
            // places.
            var pages = PrintFilled(new[] { "FrmTest" }, "9/A", "9A_1.pdf");
            Assert.Equal(2, pages.Count);
            Assert.All(pages, page => Assert.Equal(filled, Ink(page, Places)));

            // The all-branches item of grade 9 takes 9/A's two students and 9/B's one, and leaves
            // 10/A out.
            Assert.Equal(3, PrintFilled(new[] { "FrmTest" }, "9/Tüm Şubeler", "9Tüm Şubeler_1.pdf").Count);

            // The SRC sheet prints the course and the two title lines too.
            var src = PrintFilled(new[] { "SRC" }, "10/A", "10A_1.pdf", form =>
            {
                form.txtCourse.Text = "Kurs";
                form.txtTitle1.Text = "Başlık 1";
                form.txtTitle2.Text = "Başlık 2";
            });
            Assert.Equal(new[] { SrcPlaces.Name, SrcPlaces.Surname, SrcPlaces.Class, SrcPlaces.StudentNo, SrcPlaces.ExamName, SrcPlaces.Title1, SrcPlaces.Title2, SrcPlaces.CourseName },
                Ink(src.Single(), SrcPlaces));
        }

        [Fact]
        public void AClassWithNoStudentsOrNoCountOfEmptyFormsIsWarnedAndNothingIsPrinted()
        {
            _server.SignInAsNewSchool();
            StandInServer.NewClassroom(11, "C");
            var warnings = new List<string>();
            using (StandInServer.CloseMessageBoxes(warnings))
            {
                // The file is removed first so that an empty result shows this run wrote nothing.
                // The second print can reuse the name because the first wrote nothing.
                File.Delete(Path.Combine("output", "11C_1.pdf"));
                Assert.Empty(PrintFilled(new[] { "FrmTest" }, "11/C", "11C_1.pdf"));
                Assert.Equal("Seçilen sınıfta form basılacak öğrenci bulunamadı.", warnings.Last());
                Assert.Empty(PrintToPdf(new[] { "FrmTest" }, form => form.txtStudentCount.Text = "", "11C_1.pdf"));
            }

            // The empty student count gives the second warning, which is read once the message box
            // scope is closed.
            Assert.Equal("Öğrenci sayısı alanına bir sayı giriniz.", warnings.Last());
        }

        [Fact]
        public void PrintingToTheVirtualPrinterSendsEverySheet()
        {
            _server.SignInAsNewSchool();
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Files already in the folder are remembered so that only the new job's file is picked
            // up.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            using (var form = new frmPrint(new List<ClassroomModel>(), new[] { "FrmTest" }))
            {
                form.Show();
                form.comboBox1.SelectedItem = "PDF";
                form.txtStudentCount.Text = "2";
                form.btnPrint.PerformClick();
            }

            // cups-pdf writes the job to the PDF folder of the user's home.
            var pages = 0;
            // Polls up to 100 times at 200 ms, about 20 seconds. A missing file (a null path) or
            // one still being written throws and is retried.
            for (var i = 0; i < 100 && pages == 0; i++)
            {
                Thread.Sleep(200);
                var printed = Directory.Exists(folder) ? Directory.GetFiles(folder).Except(before).SingleOrDefault() : null;
                try
                {
                    pages = PdfReader.Open(printed, PdfDocumentOpenMode.Import).PageCount;
                    // The job file is deleted so that later runs find no leftover in the folder.
                    File.Delete(printed);
                }
                catch (Exception)
                {
                    // Not there or still being written.
                }
            }

            Assert.Equal(2, pages);
        }

        [Fact]
        public void ADetailIsWrittenAtItsPlaceAndOnlyWhenTheSheetHasOne()
        {
            // Only Name has a place on this definition, so the surname has nowhere to be written.
            var formDef = new OpticalFormDefinition { Path = Path.Combine(StandInServer.Root, "stubs", "Server", "data", "blank-form.png"), TextLocation = new OpticalFormTextLocation { Name = At(200, 300) } };
            var printer = new OpticalFormPrinter("PDF", true, formDef);
            Bitmap sheet = null;
            // A copy of each generated image is kept so it can be read after PrintFilled returns.
            printer.ImageGenerated += (sender, e) => sheet = new Bitmap(e.Image);

            printer.PrintFilled(new List<OpticalFormPrintInfo> { new OpticalFormPrintInfo { Name = "Ayşe", Surname = "Kaya" } });

            // Dark here means red below 128, checked over every pixel with GetPixel.
            var ink = Enumerable.Range(0, sheet.Width).SelectMany(x => Enumerable.Range(0, sheet.Height).Select(y => new Point(x, y)))
                .Where(p => sheet.GetPixel(p.X, p.Y).R < 128).ToList();
            // The ink's bounding box must start within a few pixels of the place (200, 300) and
            // end by x 260 and y 320.
            Assert.InRange(ink.Min(p => p.X), 200, 205);
            Assert.InRange(ink.Min(p => p.Y), 300, 310);
            Assert.InRange(ink.Max(p => p.X), 220, 260);
            Assert.InRange(ink.Max(p => p.Y), 305, 320);
        }

        private static OpticalFormDefinition Definition(string name)
        {
            // Single fails the test when no definition, or more than one, carries the name.
            return Singleton<OpticalFormTypeService>.Instance.GetList().SelectMany(t => t.OpticalFormDefinitions).Single(d => d.Name == name);
        }

        private static Location At(int x, int y)
        {
            return new Location { X = x, Y = y };
        }

        private static List<Bitmap> PrintFilled(string[] formNames, string className, string file, Action<frmPrint> fill = null)
        {
            return PrintToPdf(formNames, form =>
            {
                form.chFilled.Checked = true;
                // The classroom is chosen from the combo's own data source by its full name, such
                // as "9/A" or "9/Tüm Şubeler".
                form.cmbClassName.SelectedItem = ((List<ClassroomModel>)form.cmbClassName.DataSource).Single(c => c.FullName == className);
                form.txtExamName.Text = "Deneme 1";
                fill?.Invoke(form);
            }, file);
        }

        /// <summary>
        /// The picture of each page of the PDF written, or none when no PDF was written.
        /// </summary>
        private static List<Bitmap> PrintToPdf(string[] formNames, Action<frmPrint> fill, string file)
        {
            // The classroom list gets the all-branches items appended, and PrintFilled then finds
            // them by names such as "9/Tüm Şubeler".
            using (var form = new frmPrint(Classrooms().AppendRepresentAllBranchesItems(), formNames))
            {
                form.Show();
                ((CheckBox)form.Controls["cbPdf"]).Checked = true;
                fill(form);
                try
                {
                    form.btnPrint.PerformClick();
                }
                catch (Win32Exception)
                {
                    // Written, then not opened: under Mono, Process.Start hands a document to no
                    // viewer (PdfOpener's last resort).
                }
            }

            // PDFs are looked for under output in the current directory. No file there means
            // nothing was printed, and an empty list is returned.
            var path = Path.Combine(Environment.CurrentDirectory, "output", file);
            if (!File.Exists(path))
            {
                return new List<Bitmap>();
            }

            // Each page must carry exactly one XObject, whose stream bytes are decoded into a
            // Bitmap; Single fails otherwise.
            return PdfReader.Open(path, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>()
                .Select(page => page.Resources.Elements.GetDictionary("/XObject").Elements.Values
                    .Select(image => ((PdfSharp.Pdf.Advanced.PdfReference)image).Value as PdfDictionary).Single())
                .Select(image => new Bitmap(new MemoryStream(image.Stream.Value)))
                .ToList();
        }

        /// <summary>
        /// The places of the sheet with dark pixels near them; dark pixels away from every place
        /// fail the test.
        /// </summary>
        private static List<Location> Ink(Bitmap page, OpticalFormTextLocation places)
        {
            // Every property of OpticalFormTextLocation is read as a Location, and places the
            // definition leaves null are dropped.
            var all = typeof(OpticalFormTextLocation).GetProperties().Select(p => (Location)p.GetValue(places)).Where(l => l != null).ToList();
            // Locked as 24-bit RGB, each pixel is three bytes in blue, green, red order. Rows are
            // Stride bytes apart, which can exceed the width × 3.
            var data = page.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var bytes = new byte[data.Stride * page.Height];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            page.UnlockBits(data);
            var dark = new List<Point>();
            for (var y = 0; y < page.Height; y++)
            {
                for (var x = 0; x < page.Width; x++)
                {
                    // Offset +2 is the red byte. For example, pixel (10, 2) is read at 2 × Stride
                    // + 32.
                    if (bytes[y * data.Stride + x * 3 + 2] < 128)
                    {
                        dark.Add(new Point(x, y));
                    }
                }
            }

            // A place covers from 3 pixels left of and above it to 300 pixels right and 30 down. A
            // place at (200, 300) therefore takes x 197–499 and y 297–329.
            Func<Location, Point, bool> near = (l, p) => p.X >= l.X - 3 && p.X < l.X + 300 && p.Y >= l.Y - 3 && p.Y < l.Y + 30;
            Assert.DoesNotContain(dark, p => !all.Any(l => near(l, p)));
            // Each place is returned once, in property order, when any dark pixel lies near it.
            return all.Where(l => dark.Any(p => near(l, p))).ToList();
        }

        private static List<ClassroomModel> Classrooms()
        {
            return Singleton<ClassroomService>.Instance.GetList();
        }

        private static void AddStudent(ClassroomModel classroom, int number)
        {
            // Every student gets the same name, so only the class and number tell them apart.
            Assert.True(Singleton<StudentService>.Instance.Create(new CreateStudentCommand
            {
                FirstName = "Ayşe", LastName = "Kaya", ClassroomId = classroom.Id, StudentNumber = number, Source = SourceTypes.Single
            }).IsSuccess);
        }
    }
}
