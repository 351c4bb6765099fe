/*
 * Holds one shared HTTP client per base URL, plus the bearer token from the last sign-in. Login
 * posts the password grant to the identity server and stores the token. Each pooled ApiClient
 * reads that field on every request, so a later sign-in changes the header for all clients at
 * once. Requests block on the async calls and return either a deserialized body or a Result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PelroNia.WinClient.Extensions;

namespace PelroNia.WinClient.Infrastructure
{
    /// <summary>
    /// One client per service. Sign-in keeps the access token here, so every call after it carries
    /// the token, even before Context has been set.
    /// </summary>
    public static class ClientPool
    {
        /// <summary>
        /// Keyed by the URL string as given, so GetPublic and GetWebApi share one client, while one
        /// address written with and without a trailing slash would get two.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ApiClient> Clients = new ConcurrentDictionary<string, ApiClient>();
        /// <summary>
        /// Volatile, so a token set on one thread is seen by requests sent from others; null until
        /// the first successful sign-in.
        /// </summary>
        private static volatile string _accessToken;

        public static ApiClient GetWebApi() => Get(Env.Current.WebApiUrl);
        public static ApiClient GetReportApi() => Get(Env.Current.ReportApiUrl);
        public static ApiClient GetSabit() => Get(Env.Current.SabitUrl);
        public static ApiClient GetNotification() => Get(Env.Current.NotificationUrl);
        public static ApiClient GetPublic() => Get(Env.Current.WebApiUrl);

        /// <summary>
        /// Asks the identity server for a token with the password grant. A refused sign-in throws
        /// with the server's message.
        /// </summary>
        public static string Login(string email, string password)
        {
            // Each sign-in uses its own short-lived client, which is disposed once the token has
            // been read.
            using (var client = new HttpClient { BaseAddress = new Uri(Env.Current.IdentityServerUrl) })
            {
                var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", "password" },
                    { "username", email },
                    { "password", password },
                    { "client_id", "winclient" },
                    { "client_secret", Env.Current.WinClientSecret }
                });
                var response = client.PostAsync("connect/token", content).GetAwaiter().GetResult();
                // On refusal the stored token is left as it was.
                if (!response.IsSuccessStatusCode)
                {
                    throw new InvalidOperationException(response.ToResult().Message);
                }

                var body = JObject.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                _accessToken = (string)body["access_token"];
                return _accessToken;
            }
        }

        private static ApiClient Get(string baseUrl)
        {
            // Under a race GetOrAdd may run the factory twice, but only one client is stored and
            // both callers get that one.
            return Clients.GetOrAdd(baseUrl, url => new ApiClient(url));
        }

        public class ApiClient
        {
            private readonly HttpClient _client;

            public ApiClient(string baseUrl)
            {
                // The trailing slash makes relative paths resolve under the base path; without it,
                // a base ending in /api plus "exams" would resolve to /exams.
                _client = new HttpClient { BaseAddress = new Uri(baseUrl.TrimEnd('/') + "/") };
            }

            /// <summary>
            /// Throws when the call fails.
            /// </summary>
            public T Get<T>(string path)
            {
                var response = Send(new HttpRequestMessage(HttpMethod.Get, path));
                // Unlike the methods that return Result, a failed status throws
                // HttpRequestException here.
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            }

            public Result Post(string path, object body) => Send(HttpMethod.Post, path, body);

            public Result Put(string path, object body) => Send(HttpMethod.Put, path, body);

            public Result Delete(string path) => Send(new HttpRequestMessage(HttpMethod.Delete, path)).ToResult();

            public Result PostFile(string path, string localFile)
            {
                // The stream stays open until Send has finished, because the send completes
                // synchronously inside the using block.
                using (var stream = File.OpenRead(localFile))
                {
                    var content = new MultipartFormDataContent { { new StreamContent(stream), "file", Path.GetFileName(localFile) } };
                    return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content }).ToResult();
                }
            }

            private Result Send(HttpMethod method, string path, object body)
            {
                return Send(new HttpRequestMessage(method, path) { Content = body.ToJsonContent() }).ToResult();
            }

            private HttpResponseMessage Send(HttpRequestMessage request)
            {
                if (_accessToken != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _accessToken);
                }

                // Blocks the calling thread until the response arrives, so a call from the UI
                // thread freezes the window for that time.
                return _client.SendAsync(request).GetAwaiter().GetResult();
            }
        }
    }
}
