/*
 * Keeps a fixed set of named service configurations, each holding base addresses for the web API,
 * reports, notifications, identity server, report UI, Sabit, captcha and Seq, plus two client
 * secrets. Current is the configuration the rest of the client reads. It starts as PROD, or as a
 * single local address when LocalServiceUrl is configured. SwitchToProd and SwitchToQa replace it
 * with a stored entry.
 */
using System.Collections.Concurrent;

namespace PelroNia.WinClient.Infrastructure
{
    public class Env
    {
        /// <summary>
        /// Filled once in the static constructor and only read afterwards.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Env> EnvDictionary;

        /// <summary>
        /// The static constructor selects PROD, so Current is never null before any switch, and
        /// then, when the LocalServiceUrl setting is given, points every service at that address. No
        /// method switches to DEV.
        /// </summary>
        static Env()
        {
            EnvDictionary = new ConcurrentDictionary<string, Env>();
            // Each key is added to a new, empty dictionary, so every TryAdd succeeds.
            EnvDictionary.TryAdd("DEV", 
                new Env("http://localhost:9150/",
                "https://report-qa.examhub.example/", 
                "https://notification-qa.examhub.example/", 
                "https://kimlik-qa.examhub.example/",
                "<qa-win-client-secret>",
                "<qa-public-client-secret>",
                "http://jsreport5.examhub.example",
                "https://sabit.examhub.example",
                "https://captcha.examhub.example",
                "http://seq5.examhub.example/"));
            
            EnvDictionary.TryAdd("QA", 
                new Env("https://webapi-qa.examhub.example/",
                "https://report-qa.examhub.example/", 
                "https://notification-qa.examhub.example/", 
                "https://kimlik-qa.examhub.example/",
                "<qa-win-client-secret>",
                "<qa-public-client-secret>",
                "http://jsreport5.examhub.example",
                "https://sabit.examhub.example",
                "https://captcha.examhub.example",
                "http://seq5.examhub.example/"));
            
            EnvDictionary.TryAdd("PROD", 
                new Env("https://webapi.examhub.example/",
                "https://report.examhub.example/", 
                "https://notification.examhub.example/", 
                "https://kimlik.examhub.example/",
                "<prod-win-client-secret>",
                "<prod-public-client-secret>",
                "http://jsreport5.examhub.example",
                "https://sabit.examhub.example",
                "https://captcha.examhub.example",
                "http://seq5.examhub.example/"));

            SwitchToProd();

            // The LocalServiceUrl setting points every service at one address on this machine.
            var localServiceUrl = System.Configuration.ConfigurationManager.AppSettings["LocalServiceUrl"];
            if (!string.IsNullOrEmpty(localServiceUrl))
            {
                // Keeps the two client secrets of the configuration selected just above (PROD) and
                // replaces all nine addresses with the local one.
                Current = new Env(localServiceUrl, localServiceUrl, localServiceUrl, localServiceUrl,
                    Current.WinClientSecret, Current.PublicClientSecret, localServiceUrl, localServiceUrl, localServiceUrl, localServiceUrl);
            }
        }

        /// <summary>
        /// Only the static constructor and the two switch methods assign it.
        /// </summary>
        public static Env Current { get; private set; }

        /// <summary>
        /// Swapping to a stored entry drops any LocalServiceUrl override applied at startup.
        /// </summary>
        public static void SwitchToProd()
        {
            Current = EnvDictionary["PROD"];
        }
        
        public static void SwitchToQa()
        {
            Current = EnvDictionary["QA"];
        }

        /// <summary>
        /// The arguments are positional and of one type, so their order matters: the notification
        /// address comes third and the identity server fourth, although the assignments below list
        /// them in a different order.
        /// </summary>
        public Env(string webApiUrl, string reportApiUrl, string notificationUrl, string identityServerUrl, string winClientSecret, string publicClientSecret, string reportUiUrl, string sabitUrl, string captchaUrl, string seqUrl)
        {
            WebApiUrl = webApiUrl;
            ReportApiUrl = reportApiUrl;
            IdentityServerUrl = identityServerUrl;
            WinClientSecret = winClientSecret;
            PublicClientSecret = publicClientSecret;
            ReportUiUrl = reportUiUrl;
            NotificationUrl = notificationUrl;
            SabitUrl = sabitUrl;
            CaptchaUrl = captchaUrl;
            SeqUrl = seqUrl;
        }
        
        public string WebApiUrl { get; }
        public string ReportApiUrl { get; }
        public string NotificationUrl { get; }
        public string IdentityServerUrl { get; }
        public string WinClientSecret { get; }
        public string PublicClientSecret { get; }
        public string ReportUiUrl { get; }
        public string SabitUrl { get; }
        public string CaptchaUrl { get; }
        public string SeqUrl { get; }
    }
}
