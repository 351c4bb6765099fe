using System.Globalization;

namespace PelroNia.WinClient.Extensions
{
    public static class TextExtensions
    {
        /// <summary>
        /// True for digits only that fit an int, so Convert.ToInt32 can read the text afterwards.
        /// </summary>
        public static bool IsNumeric(this string text)
        {
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out _);
        }
    }
}
