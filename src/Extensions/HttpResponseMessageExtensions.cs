/*
 * Turns an HTTP response into a Result that holds success, whether the status was 500, and a
 * message read from the body by blocking on the asynchronous read.
 */
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Extensions
{
    public static class HttpResponseMessageExtensions
    {
        public static Result ToResult(this HttpResponseMessage response)
        {
            string message;
            if (response.IsSuccessStatusCode)
            {
                var responseMessage = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                try
                {
                    // A body that is a JSON string is unwrapped, and a JSON null gives
                    // "SuccessMessage". A body that does not deserialize to a string throws and is
                    // then used as raw text.
                    message = JsonConvert.DeserializeObject<string>(responseMessage) ?? "SuccessMessage";
                }
                catch
                {
                    message = responseMessage;
                }
            }
            else
            {
                // On failure the body is parsed as JSON: a non-null error member supplies the
                // message, and otherwise the parsed value itself is cast to string.
                dynamic obj = JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                message = obj.error != null
                    ? (string) obj.error
                    : (string) obj;
            }

            return new Result(response.IsSuccessStatusCode,
                response.StatusCode == HttpStatusCode.InternalServerError,
                message);
        }
    }
}
