using System.Drawing;
using System.IO;

namespace PelroNia.WinClient.Properties
{
    /// <summary>
    /// The images and sounds the forms use. The embedded files are blank placeholders: a plain
    /// white image and a short silent WAV.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap icon => new Bitmap(Get("icon.png"));
        internal static Image _new => new Bitmap(Get("new.png"));
        internal static Image print => new Bitmap(Get("print.png"));
        internal static Stream success => Get("success.wav");
        internal static Stream error => Get("error.wav");

        private static Stream Get(string name)
        {
            return typeof(Resources).Assembly.GetManifestResourceStream("PelroNia.WinClient.Properties." + name);
        }
    }
}
