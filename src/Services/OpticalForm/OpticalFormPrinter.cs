using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// Draws the sheets of a form definition: its picture (the file at its Path) with each detail
    /// written at the definition's text location. For a PDF each sheet is handed to ImageGenerated;
    /// otherwise the sheets go to the printer as one job, a page each, stretched to the page.
    /// </summary>
    public class OpticalFormPrinter
    {
        /// <summary>
        /// In pixels of the picture; on an A4 picture 850 pixels wide this is about 11 points.
        /// </summary>
        private const int FontSize = 16;

        private readonly string _printer;
        private readonly bool _pdf;
        private readonly OpticalFormDefinition _formDef;

        public OpticalFormPrinter(string printer, bool pdf, OpticalFormDefinition formDef)
        {
            _printer = printer;
            _pdf = pdf;
            _formDef = formDef;
        }

        public event EventHandler<ImageGeneratedEventArgs> ImageGenerated;

        public void PrintFilled(List<OpticalFormPrintInfo> formInfoList)
        {
            Print(formInfoList);
        }

        public void PrintEmpty(int count)
        {
            Print(Enumerable.Range(0, count).Select(i => new OpticalFormPrintInfo()).ToList());
        }

        private void Print(List<OpticalFormPrintInfo> sheets)
        {
            if (_pdf)
            {
                foreach (var info in sheets)
                {
                    using (var image = Draw(info))
                    {
                        ImageGenerated?.Invoke(this, new ImageGeneratedEventArgs { Image = image });
                    }
                }

                return;
            }

            var index = 0;
            using (var document = new PrintDocument())
            {
                document.PrinterSettings.PrinterName = _printer;
                document.DocumentName = _formDef.Description;
                document.PrintPage += (sender, e) =>
                {
                    using (var image = Draw(sheets[index++]))
                    {
                        e.Graphics.DrawImage(image, e.PageBounds);
                    }

                    e.HasMorePages = index < sheets.Count;
                };
                document.Print();
            }
        }

        private Image Draw(OpticalFormPrintInfo info)
        {
            Bitmap sheet;
            using (var picture = Image.FromFile(_formDef.Path))
            {
                sheet = new Bitmap(picture);
            }

            var locations = _formDef.TextLocation ?? new OpticalFormTextLocation();
            using (var graphics = Graphics.FromImage(sheet))
            using (var font = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Pixel))
            {
                Write(graphics, font, info.Name, locations.Name);
                Write(graphics, font, info.Surname, locations.Surname);
                Write(graphics, font, info.Class, locations.Class);
                Write(graphics, font, info.StudentNo, locations.StudentNo);
                Write(graphics, font, info.ExamName, locations.ExamName);
                Write(graphics, font, info.CourseName, locations.CourseName);
                Write(graphics, font, info.Title1, locations.Title1);
                Write(graphics, font, info.Title2, locations.Title2);
                Write(graphics, font, info.CitizenshipIdentity, locations.CitizenshipIdentity);
            }

            return sheet;
        }

        /// <summary>
        /// A detail the sheet has no place for, or an empty one, is left out.
        /// </summary>
        private static void Write(Graphics graphics, Font font, string text, Location location)
        {
            if (location == null || string.IsNullOrEmpty(text))
            {
                return;
            }

            graphics.DrawString(text, font, Brushes.Black, location.X, location.Y);
        }
    }
}
