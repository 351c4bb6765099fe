// Stands in for iTextSharp's Document (iTextSharp.text, 5.x): a PDF being written, a page at a
// time. The writing is handed on to PDFsharp; pages are A4 like iTextSharp's default.
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace iTextSharp.text
{
    public class Document : IDisposable
    {
        private PdfDocument _pdf;
        private PdfPage _page;

        internal pdf.PdfWriter Writer { get; set; }

        public void Open()
        {
            // PDFsharp's compressed page contents lack the zlib checksum, which readers warn of;
            // a page's contents only place its picture, so they are written uncompressed.
            _pdf = new PdfDocument { Options = { CompressContentStreams = false } };
            _page = null;
        }

        /// <summary>
        /// The next element goes on a new page. As in iTextSharp, no empty page is left behind.
        /// </summary>
        public void NewPage()
        {
            _page = null;
        }

        public void Add(Image image)
        {
            if (_page == null)
            {
                _page = _pdf.AddPage();
                _page.Width = XUnit.FromPoint(PageSize.A4.Width);
                _page.Height = XUnit.FromPoint(PageSize.A4.Height);
            }

            // iTextSharp measures from the bottom-left corner of the page, PDFsharp from the top-left.
            using (var graphics = XGraphics.FromPdfPage(_page))
            {
                graphics.DrawImage(XImage.FromStream(new MemoryStream(image.Bytes)),
                    image.X, PageSize.A4.Height - image.Y - image.Height, image.Width, image.Height);
            }
        }

        /// <summary>
        /// Writes the PDF to the writer's stream and closes it.
        /// </summary>
        public void Close()
        {
            if (_pdf == null)
            {
                return;
            }

            foreach (var preference in Writer.ViewerPreferences)
            {
                _pdf.ViewerPreferences.Elements.SetName(preference.Key.Name, preference.Value.Name);
            }

            _pdf.Save(Writer.Output, true);
            _pdf = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
