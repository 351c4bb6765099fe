using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using jsreport.Types;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Report
{
    public class ReportService : ServiceBase<ReportService>
    {
        /// <summary>
        /// Has the report renderer fill the definition's template with the model, saves the answer
        /// under the output folder of the current directory and opens it.
        /// </summary>
        public void Render(ReportDefinition definition, ReportOutput output, IReportModel model)
        {
            var request = new
            {
                template = new { name = definition.Name, recipe = RecipeName(output.Recipe) },
                data = model,
                options = new { landscape = definition.Landscape, pageRanges = definition.PageRanges }
            };

            using (var client = new HttpClient())
            {
                // The renderer's address has no trailing slash in every environment but the local one.
                var response = client.PostAsync(Env.Current.ReportUiUrl.TrimEnd('/') + "/api/report", request.ToJsonContent()).GetAwaiter().GetResult();
                response.EnsureSuccessStatusCode();

                Directory.CreateDirectory("output");
                var file = Path.GetFullPath(Path.Combine("output", $"{definition.Name}-{DateTime.Now:yyyyMMdd-HHmmssfff}.{output.Extension}"));
                File.WriteAllBytes(file, response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
                PdfOpener.Open(file);
            }
        }

        /// <summary>
        /// The results as a tab-separated table with a header: number, name, classroom and
        /// booklet, then correct, wrong and net of each lesson, the totals and the score.
        /// </summary>
        public string ExportTxt(IEnumerable<StudentOpticalForm> forms)
        {
            var header = new[] { "Öğrenci No", "Adı", "Soyadı", "Sınıf", "Kitapçık" }
                .Concat(forms.First().Sections.SelectMany(s => new[] { s.LessonName + " D", s.LessonName + " Y", s.LessonName + " Net" }))
                .Concat(new[] { "Doğru", "Yanlış", "Boş", "Net", "Puan" });

            var rows = forms.Select(f => new object[] { f.StudentNumber, f.StudentFirstName, f.StudentLastName, f.Classroom, f.Booklet }
                .Concat(f.Sections.SelectMany(s => new object[] { s.CorrectCount, s.WrongCount, s.Net.ToString("0.##") }))
                .Concat(new object[] { f.CorrectCount, f.WrongCount, f.EmptyCount, f.Net.ToString("0.##"), f.Score.ToString("0.##") }));

            return WriteToDesktop("SinavSonuclari", ReportOutput.Txt, new[] { header }.Concat(rows).Select(r => string.Join("\t", r)));
        }

        /// <summary>
        /// The students' marks, tab-separated: number, name, classroom, booklet and each lesson's
        /// marks in question order, an unmarked question as a space.
        /// </summary>
        public string ExportVoccTxt(IEnumerable<StudentOpticalForm> forms)
        {
            return WriteToDesktop("Vocc", ReportOutput.VoccTxt, forms.Select(f => string.Join("\t",
                new object[] { f.StudentNumber, f.StudentFirstName + " " + f.StudentLastName, f.Classroom, f.Booklet }
                    .Concat(f.Sections.Select(Marks)))));
        }

        /// <summary>
        /// Fixed-width lines for the country-wide exam: school id (6 digits), student number
        /// (8 digits), citizenship number (11 characters), booklet, then the marks of every lesson.
        /// </summary>
        public string ExportDat(IEnumerable<StudentOpticalForm> forms)
        {
            return WriteToDesktop("Deneme", ReportOutput.DatTxt, forms.Select(f =>
                $"{f.SchoolId:D6}{f.StudentNumber:D8}{(f.CitizenshipIdentity ?? "").PadRight(11)}{f.Booklet}{string.Concat(f.Sections.Select(Marks))}"));
        }

        private static string Marks(StudentOpticalFormSection section) =>
            new string(section.Answers.Select(a => char.IsLetter(a.Answer) ? char.ToUpperInvariant(a.Answer) : ' ').ToArray());

        /// <summary>
        /// "ChromePdf" is the renderer's "chrome-pdf".
        /// </summary>
        private static string RecipeName(Recipe recipe) => Regex.Replace(recipe.ToString(), "(?<!^)([A-Z])", "-$1").ToLowerInvariant();

        private static string WriteToDesktop(string name, ReportOutput output, IEnumerable<string> lines)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            var fileName = $"{name}-{DateTime.Now:yyyyMMdd-HHmmss}.{output.Extension}";
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, fileName), lines, new UTF8Encoding(false));
            return fileName;
        }
    }
}
