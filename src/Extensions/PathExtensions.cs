using System.IO;
using System.Linq;

namespace PelroNia.WinClient.Extensions
{
    public static class PathExtensions
    {
        /// <summary>
        /// Drops the characters a file name cannot hold, so the classroom "9/A" gives "9A".
        /// </summary>
        public static string ToPathFriendly(this string text)
        {
            return string.Concat(text.Where(c => !Path.GetInvalidFileNameChars().Contains(c)));
        }
    }
}
