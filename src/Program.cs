/*
 * Starts the desktop client: sets Serilog to send warnings and above to Seq, fixes every culture
 * setting to tr-TR, hooks crash and exit handlers, then lets only one instance run through a
 * machine-wide named mutex. Inside that instance, background warm-up tasks start and the login
 * form runs. Only when login has left a user in Context does the refresh timer start and the main
 * form run. The exit handler shares the timer and the logger, stopping the first and flushing the
 * second.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Serilog;
using Serilog.Exceptions;
using PelroNia.WinClient.Forms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Localization;

namespace PelroNia.WinClient
{
    static class Program
    {
        private const string AppGuid = "c0a76b1a-42ab-45c5-b9d9-d693faa6e7a9";

        [STAThread]
        private static void Main()
        {
            // The enriched property values, such as the e-mail and current exam id, are read once,
            // here, when the logger is built, so later changes to Config or Context do not reach
            // log events.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Warning()
                .Enrich.FromLogContext()
                .Enrich.WithEnvironmentUserName()
                .Enrich.WithMachineName()
                .Enrich.WithExceptionDetails()
                .Enrich.WithProperty("e-mail", Config.Email)
                .Enrich.WithProperty("version", Application.ProductVersion)
                .Enrich.WithProperty("currentExamId", Context.CurrentExamId)
                .MinimumLevel.Warning()
                .WriteTo.Seq(Env.Current.SeqUrl)
                .CreateLogger();

            Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            // Default thread cultures apply to threads that have not set a culture of their own,
            // such as pool threads running the warm-up tasks and timer callbacks.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("tr-TR");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.ThreadException += Application_ThreadException;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            AppDomain.CurrentDomain.ProcessExit += OnProcessExit;

            using (var mutex = new Mutex(false, "Global\\" + AppGuid))
            {
                // A zero timeout makes the check immediate: when another process already owns the
                // mutex, Main returns and this instance exits without showing anything.
                if (!mutex.WaitOne(0, false))
                {
                    return;
                }

                AppStart();

                JsonConvert.DefaultSettings = () => new JsonSerializerSettings
                {
                    ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() }
                };

                // Blocks until the login form closes; afterwards a successful login is detected
                // only through Context.User.
                Application.Run(new LoginForm());

                if (Context.User != null)
                {
                    StartUpdateUserTimer();
                    Application.Run(new frmMain());
                }
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.Error(JsonConvert.SerializeObject(e.ExceptionObject), "CurrentDomain_UnhandledException");
            // The process ends after this, so the queued events are sent now.
            Log.CloseAndFlush();
        }

        private static void Application_ThreadException(object sender,
            ThreadExceptionEventArgs e)
        {
            Log.Error(e.Exception, "Application_ThreadException");
        }

        private static void OnProcessExit(object sender, EventArgs e)
        {
            _updateUserTimer.Stop();
            _updateUserTimer.Dispose();
            Log.CloseAndFlush();
        }

        /// <summary>
        /// Ten-second interval; the timer exists from class load, so OnProcessExit can stop and
        /// dispose it even when login never started it.
        /// </summary>
        private static readonly System.Timers.Timer _updateUserTimer = new System.Timers.Timer(10000);

        private static void StartUpdateUserTimer()
        {
            // Elapsed runs on a thread-pool thread, and any failure while fetching user info is
            // swallowed, so Context keeps its last values until a later tick succeeds.
            _updateUserTimer.Elapsed += (sender, args) =>
            {
                try
                {
                    Context.Set(Singleton<Services.User.UserService>.Instance.GetCurrentUserInfo());
                }
                catch (Exception)
                {
                    // ignored
                }
            };
            _updateUserTimer.Start();
        }

        private static void AppStart()
        {
            // Fire-and-forget warm-ups whose results and exceptions are not awaited, so showing
            // the login form does not wait on them.
            _ = Task.Run(Device.Fetch);
            _ = Task.Run(() => Singleton<LocalizationService>.Instance.GetList());
        }
    }
}
