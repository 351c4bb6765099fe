/*
 * Helpers for HTTP calls. They serialize any object as a UTF-8 JSON request body, set a bearer
 * token on the client's default headers, and hash text with MD5 into lower-case hex.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace PelroNia.WinClient.Extensions
{
    public static class HttpContentExtensions
    {
        public static HttpContent ToJsonContent(this object value)
        {
            return new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");
        }

        public static void SetBearerToken(this HttpClient client, string token)
        {
            // A default header applies to every later request from this client and replaces any
            // earlier Authorization value.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        /// <summary>
        /// The MD5 hash of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string ToMd5(this string value)
        {
            using (var md5 = MD5.Create())
            {
                var builder = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(value)))
                {
                    // "x2" writes each byte as two lower-case hex digits, so byte 10 becomes "0a"
                    // and the 16-byte hash becomes 32 characters.
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
