// Stands in for iTextSharp's PdfWriter and PdfName (iTextSharp.text.pdf, 5.x): the stream a
// Document is written to and the viewer preferences written with it. Document.Close hands both on
// to PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;

namespace iTextSharp.text.pdf
{
    public class PdfName
    {
        public static readonly PdfName PRINTSCALING = new PdfName("/PrintScaling");
        public static readonly PdfName NONE = new PdfName("/None");

        private PdfName(string name)
        {
            Name = name;
        }

        internal string Name { get; }
    }

    public class PdfWriter : IDisposable
    {
        internal Stream Output { get; private set; }
        internal Dictionary<PdfName, PdfName> ViewerPreferences { get; } = new Dictionary<PdfName, PdfName>();

        public static PdfWriter GetInstance(Document document, Stream output)
        {
            document.Writer = new PdfWriter { Output = output };
            return document.Writer;
        }

        public void AddViewerPreference(PdfName key, PdfName value)
        {
            ViewerPreferences[key] = value;
        }

        public void Dispose()
        {
            Output.Dispose();
        }
    }
}
