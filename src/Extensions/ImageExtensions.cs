/*
 * Crops and resizes images. Each method disposes the image it is given, so callers must use only
 * the returned image afterwards.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelroNia.WinClient.Extensions
{
    public static class ImageExtensions
    {
        public static Image CropInHalf(this Image image)
        {
            // Keeps the top half; with an odd height, integer division drops the last row of the
            // top half, so height 101 yields 50 rows.
            return Crop(image, new Rectangle(0, 0, image.Width, image.Height / 2));
        }

        public static Image Crop(this Image image, Rectangle rectangle)
        {
            // A copy is made before the source is disposed, and the result is cloned from that
            // copy, so it does not depend on the disposed input.
            using (Bitmap bits = new Bitmap(image))
            {
                image.Dispose();
                return bits.Clone(rectangle, bits.PixelFormat);
            }
        }

        public static Image Resize(this Image image, Size size)
        {
            // The image is stretched to exactly the given size, without keeping its aspect ratio.
            var destinationImage = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(destinationImage))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.High;

                graphics.DrawImage(image, new Rectangle(0, 0, destinationImage.Width, destinationImage.Height));
                image.Dispose();
                return destinationImage;
            }
        }
    }
}
