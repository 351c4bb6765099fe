// Stands in for iTextSharp's Image (iTextSharp.text, 5.x): a picture placed on a PDF page, in
// points from the bottom-left corner. Document.Add hands it on to PDFsharp.
using System.Drawing.Imaging;
using System.IO;

namespace iTextSharp.text
{
    public class Image
    {
        internal byte[] Bytes { get; private set; }
        internal float X { get; private set; }
        internal float Y { get; private set; }
        internal float Width { get; private set; }
        internal float Height { get; private set; }

        /// <summary>
        /// The picture is encoded in the given format; its size in points is its size in pixels.
        /// </summary>
        public static Image GetInstance(System.Drawing.Image image, ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return new Image { Bytes = stream.ToArray(), Width = image.Width, Height = image.Height };
            }
        }

        public void SetAbsolutePosition(float x, float y)
        {
            X = x;
            Y = y;
        }

        public void ScaleAbsolute(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }
}
