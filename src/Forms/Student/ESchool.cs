/*
 * Drives a hidden web browser through the e-school site as a step machine. Each finished page load
 * runs the action registered for the current step and passes this object to it, and the public On
 * methods raise this object's events. Login fills in and submits the site's login form. Reload
 * resets to the initial step and navigates to the start page, and Cancel stops the browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Forms.Student
{
    public class ESchool : IDisposable
    {
        /// <summary>
        /// Maps each step to the action run when a page finishes loading in that step; Reload
        /// rebuilds it with new action instances.
        /// </summary>
        private Dictionary<Step, IESchoolAction> _actions;
        private bool _disposed;

        public ESchool()
        {
            Browser = new WebBrowser {ScriptErrorsSuppressed = true, Visible = false};
            Browser.DocumentCompleted += EOkulBrowser_DocumentCompleted;
            // Reload assigns the browser Url, so the first completed page load arrives in the
            // Initial step.
            Reload();
        }

        public string SchoolType { get; set; }

        public Step CurrentStep { get; set; }

        public WebBrowser Browser { get; private set; }

        public List<ClassInfo> Classes { get; set; }

        public List<StudentInfo> Students { get; set; } = new List<StudentInfo>();

        public bool FetchContacts { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing; only explicit disposal releases the
        /// browser and sets Browser to null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                Browser.Dispose();
                Browser = null;
            }

            _disposed = true;
        }

        public event EventHandler<FormInitializedEventArgs> FormInitialized;

        public event EventHandler<FormInitializedEventArgs> LoginFailed;

        public event EventHandler<LoggedInEventArgs> LoggedIn;

        public event EventHandler<StudentsFetchedEventArgs> StudentsFetched;

        public event EventHandler<ClassesFetchedEventArgs> ClassesFetched;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public void Login(string userName, string password, string captcha, string schoolType)
        {
            SchoolType = schoolType;
            // The field values are set on the loaded page and the button is clicked; the page that
            // loads next then runs the Login action. Students is replaced so results from an
            // earlier run are not mixed in.
            Browser.Document.GetElementById("txtKullaniciAd").SetAttribute("Value", userName);
            Browser.Document.GetElementById("txtSifre").SetAttribute("Value", password);
            Browser.Document.GetElementById("guvenlikKontrol").SetAttribute("Value", captcha);
            Browser.Document.GetElementById("btnEokulGiris").InvokeMember("click");
            CurrentStep = Step.Login;
            Students = new List<StudentInfo>();
        }

        public void Reload()
        {
            CurrentStep = Step.Initial;
            _actions = new Dictionary<Step, IESchoolAction>();
            _actions.Add(Step.Initial, new InitialEschoolAction());
            _actions.Add(Step.Login, new LoginEschoolAction());
            _actions.Add(Step.FetchingClasses, new FetchingClassesEschoolAction());
            _actions.Add(Step.FetchingStudents, new FetchStudentESchoolAction());
            _actions.Add(Step.FetchingContacts, new FetchContactAction());
            _actions.Add(Step.Completed, new CompleteEschoolAction());
            Browser.Url = new Uri("https://eokul.meb.gov.tr", UriKind.Absolute);
        }

        private void EOkulBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // When contacts are not wanted, the contact step is replaced by Completed before any
            // action runs.
            if (CurrentStep == Step.FetchingContacts && !FetchContacts)
            {
                CurrentStep = Step.Completed;
            }

            var step = CurrentStep;
            _actions[step].Execute(this);

            // If the action just run moved the step to Completed, the completion action runs now
            // in this same event. Comparing with step keeps it from running twice when Completed
            // was already current.
            if (step != Step.Completed && CurrentStep == Step.Completed)
            {
                _actions[CurrentStep].Execute(this);
            }
        }

        public virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            ProgressChanged?.Invoke(this, e);
        }

        public virtual void OnStudentsFetched(StudentsFetchedEventArgs e)
        {
            StudentsFetched?.Invoke(this, e);
        }

        public virtual void OnLoggedIn(LoggedInEventArgs e)
        {
            LoggedIn?.Invoke(this, e);
        }

        public virtual void OnLoginFailed(FormInitializedEventArgs e)
        {
            LoginFailed?.Invoke(this, e);
        }

        public virtual void OnFormInitialized(FormInitializedEventArgs e)
        {
            FormInitialized?.Invoke(this, e);
        }

        public virtual void OnClassFetched(ClassesFetchedEventArgs e)
        {
            ClassesFetched?.Invoke(this, e);
        }

        public void Cancel()
        {
            // Stops the current navigation; CurrentStep is left unchanged.
            Browser.Stop();
        }
    }
}
