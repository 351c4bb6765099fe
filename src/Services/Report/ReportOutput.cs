/*
 * Fixed set of report output formats, pairing a display name, a file extension and the jsreport
 * recipe that renders it. Private construction keeps the static fields as the only instances, and
 * Items lists them in display order.
 */
using jsreport.Types;

namespace PelroNia.WinClient.Services.Report
{
    public class ReportOutput
    {
        public static readonly ReportOutput Pdf = new ReportOutput("Pdf", "pdf", Recipe.ChromePdf);

        public static readonly ReportOutput Html = new ReportOutput("Html", "html", Recipe.Html);

        public static readonly ReportOutput Excel = new ReportOutput("Excel", "xlsx", Recipe.HtmlToXlsx);

        /// <summary>
        /// Txt, VoccTxt and DatTxt all use Recipe.Text and differ only in name and extension.
        /// </summary>
        public static readonly ReportOutput Txt = new ReportOutput("Txt", "txt", Recipe.Text);

        public static readonly ReportOutput VoccTxt = new ReportOutput("Vocc Txt", "txt", Recipe.Text);

        /// <summary>
        /// Rendered as text but saved with a .dat extension.
        /// </summary>
        public static readonly ReportOutput DatTxt = new ReportOutput("DAT-TXT - (PelroNia Türkiye Geneli Deneme Sınavı)",
            "dat", Recipe.Text);

        public static readonly ReportOutput[] Items = { Pdf, Excel, Html, Txt, VoccTxt, DatTxt };

        private ReportOutput(string name, string extension, Recipe recipe)
        {
            Name = name;
            Extension = extension;
            Recipe = recipe;
        }

        public string Name { get; set; }

        public string Extension { get; set; }

        public Recipe Recipe { get; set; }
    }
}
