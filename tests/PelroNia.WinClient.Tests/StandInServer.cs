using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.Lesson;
using PelroNia.WinClient.Services.Score;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    /// <summary>
    /// Starts the stand-in server at the address of the test configuration, once for all the tests
    /// that use it, and signs in as the program does.
    /// </summary>
    public class StandInServer : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string VersionFile = Path.GetTempFileName();
        private readonly Process _process;

        public StandInServer()
        {
            // As Program does before the first call.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings { ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() } };
            File.WriteAllText(VersionFile, "1.0.0");
            // Config writes under the application data folder: a temporary one, not the user's.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "pelronia-tests"));
            var url = ConfigurationManager.AppSettings["LocalServiceUrl"];
            var dll = Path.Combine(Root, "stubs", "Server", "bin", "Debug", "net10.0", "PelroNia.StandIn.Server.dll");
            _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {url} --VersionFile \"{VersionFile}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            using (var client = new HttpClient())
            {
                for (var i = 0; ; i++)
                {
                    try
                    {
                        client.GetStringAsync(url + "version.txt").GetAwaiter().GetResult();
                        break;
                    }
                    catch when (i < 100)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
        }

        public void SignIn(string email = "admin@okul.example", string password = "admin123")
        {
            Singleton<UserService>.Instance.Login(email, password);
            ClearCaches();
        }

        /// <summary>
        /// Drops the lists the services keep, which follow the signed-in school and its licence.
        /// </summary>
        public static void ClearCaches()
        {
            Singleton<StudentService>.Instance.ClearCache();
            foreach (var service in new object[] { Singleton<ExamTypeService>.Instance, Singleton<ExamService>.Instance, Singleton<LessonService>.Instance, Singleton<ScoreFormulaService>.Instance })
            {
                service.GetType().GetField("_list", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, null);
            }
        }

        /// <summary>
        /// Signs in as a school registered just now, with no classes or students.
        /// </summary>
        public void SignInAsNewSchool()
        {
            var email = Guid.NewGuid().ToString("N") + "@okul.example";
            Singleton<UserService>.Instance.Register(new CreateUserCommand { Email = email, Password = "okul123", SchoolName = "Deneme Okulu", CityId = 6, DistrictId = 601 });
            SignIn(email, "okul123");
        }

        public static ClassroomModel NewClassroom(int grade, string name)
        {
            Assert.True(Singleton<ClassroomService>.Instance.Create(new CreateClassroomCommand { Grade = grade, Name = name }).IsSuccess);
            return Singleton<ClassroomService>.Instance.GetList().Single(c => c.FullName == $"{grade}/{name}");
        }

        /// <summary>
        /// Until disposed, closes each message box that opens, keeping its text.
        /// </summary>
        public static IDisposable CloseMessageBoxes(List<string> texts)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Mono's message box: its text is a field of the form.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Calls a form's own handler as the event it handles does, or a control's On... method as a
        /// user's action raises it.
        /// </summary>
        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public void Dispose()
        {
            _process.Kill();
            File.Delete(VersionFile);
        }

        private static string FindRoot()
        {
            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(directory.FullName, "stubs")))
            {
                directory = directory.Parent;
            }

            return directory.FullName;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<StandInServer>
    {
    }
}
