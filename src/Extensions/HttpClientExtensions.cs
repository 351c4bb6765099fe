/*
 * Sends a GET request and writes the response body to a local file; the same path string is used
 * as both the request URI and the file path.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace PelroNia.WinClient.Extensions
{
    public static class HttpClientExtensions
    {
        public static async Task DownloadAsync(this HttpClient client, string path)
        {
            using (HttpResponseMessage response = await client.GetAsync(path))
            {
                // A failure status throws here, before the file is opened, so a failed request
                // creates or truncates no file.
                response.EnsureSuccessStatusCode();

                using (FileStream stream = CreateStream(path))
                {
                    await response.Content.CopyToAsync(stream);
                }
            }
        }

        private static FileStream CreateStream(string path)
        {
            // Create overwrites any existing file, and FileShare.None blocks other opens while the
            // copy runs.
            return new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
        }
    }
}
