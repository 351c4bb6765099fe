/*
 * Reads a stream from its current position to the end in 16 KB chunks and returns the bytes as an
 * array; the loop stops when Read returns 0.
 */
using System.IO;

namespace PelroNia.WinClient.Extensions
{
    public static class StreamExtensions
    {
        public static byte[] ToByteArray(this Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }
    }
}
