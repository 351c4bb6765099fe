/*
 * Drives a hidden WebBrowser as a step machine: each completed page load runs the action
 * registered for CurrentStep. Login, List and MarkAsSent fill fields on the current page, click a
 * button and move CurrentStep, so the next load runs the matching action. Actions report back
 * through the On* methods, which raise events for the owner. OnAbsenceRecordsFetched switches to
 * PeriodSelection, after which every load only re-raises PeriodsFetched. Login, List and
 * MarkAsSent read elements from the loaded Document, so each needs the page of the previous step
 * to have finished loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Sms.ESchool.Actions;
using PelroNia.WinClient.Forms.Student;

namespace PelroNia.WinClient.Forms.Sms.ESchool
{
    public class BrowserWrapper:IDisposable
    {
        /// <summary>
        /// Maps each step to the action run on a completed load; PeriodSelection has no entry
        /// because the load handler handles it separately.
        /// </summary>
        private Dictionary<Step, IESchoolAction> _actions;
        private bool _disposed;

        /// <summary>
        /// Routes the next DocumentCompleted; it is set right after each click so the page that
        /// click produces reaches the right action.
        /// </summary>
        public Step CurrentStep { get; set; }
        public string SchoolType { get; set; }
        /// <summary>
        /// Passed unchanged to PeriodsFetched; this class only reads it.
        /// </summary>
        public List<KeyValuePair<int, string>> Periods { get; set; }

        public WebBrowser Browser { get; private set; }

        public event EventHandler<FormInitializedEventArgs> FormInitialized;

        public event EventHandler<FormInitializedEventArgs> LoginFailed;

        public event EventHandler<LoggedInEventArgs> LoggedIn;

        public event EventHandler<PeriodFetchedArgs> PeriodsFetched;

        public event EventHandler<AbsenceRecordsFetchedEventArgs> AbsenceRecordsFetched;

        public BrowserWrapper()
        {
            // Kept hidden, with script errors suppressed so failing page scripts raise no dialogs
            // while the browser is driven from code.
            Browser = new WebBrowser
            {
                ScriptErrorsSuppressed = true,
                Visible = false
            };
            Browser.DocumentCompleted += EOkulBrowser_DocumentCompleted;
            // Reload builds the action table and starts the first navigation, so the Initial
            // action runs on the first completed load.
            Reload();
        }

        public void Reload()
        {
            CurrentStep = Step.Initial;
            _actions = new Dictionary<Step, IESchoolAction>();
            _actions.Add(Step.Initial, new InitialEschoolAction());
            _actions.Add(Step.Login, new LoginEschoolAction());
            _actions.Add(Step.Fetching, new FetchingAbsenceInfoAction());
            // Assigning Url starts an asynchronous navigation; the Initial action runs from
            // DocumentCompleted once it ends.
            Browser.Url = new Uri("https://eokul.meb.gov.tr", UriKind.Absolute);
        }

        public void Login(string userName, string password, string captcha, string schoolType)
        {
            SchoolType = schoolType;
            Browser.Document.GetElementById("txtKullaniciAd").SetAttribute("Value", userName);
            Browser.Document.GetElementById("txtSifre").SetAttribute("Value", password);
            Browser.Document.GetElementById("guvenlikKontrol").SetAttribute("Value", captcha);
            // The click only starts a navigation, so setting the step afterwards still routes the
            // resulting page to the Login action.
            Browser.Document.GetElementById("btnGiris").InvokeMember("click");
            CurrentStep = Step.Login;
        }

        public void Cancel()
        {
            // Stops the current navigation but leaves CurrentStep unchanged.
            Browser.Stop();
        }

        private void EOkulBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Once records are fetched, further loads republish the stored periods instead of
            // running an action.
            if (CurrentStep == Step.PeriodSelection)
            {
                OnPeriodsFetched();
            }
            else
            {
                // For Initial, Login and Fetching the registered action reads the loaded page and
                // calls back into the On* methods.
                _actions[CurrentStep].Execute(this);
            }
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

        public virtual void OnPeriodsFetched()
        {
            PeriodsFetched?.Invoke(this, new PeriodFetchedArgs(Periods));
        }

        public virtual void OnAbsenceRecordsFetched(List<AbsenceRecord> list)
        {
            AbsenceRecordsFetched?.Invoke(this, new AbsenceRecordsFetchedEventArgs(list));
            // Set after raising the event, so the next load re-raises PeriodsFetched instead of
            // fetching again.
            CurrentStep = Step.PeriodSelection;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here; only the browser is released, and only when disposing is
            // true.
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

        public void List(int selectedPeriod)
        {
            // The period number is written as the dropdown's value, e.g. 2 becomes "2", before the
            // list button is clicked.
            Browser.Document.GetElementById("ddlUyariDilimi").SetAttribute("Value", selectedPeriod.ToString());
            Browser.Document.GetElementById("btnListele").InvokeMember("click");
            CurrentStep = Step.Fetching;
        }

        public void MarkAsSent(IEnumerable<string> studentNumbers)
        {
            foreach (HtmlElement row in Browser.Document.GetElementById("dgListe").GetElementsByTagName("tr"))
            {
                CheckIfSmsSentForTheStudent(row, studentNumbers);
            }

            // Runs the page's own save script after the boxes are ticked; the step returns to
            // Fetching so the resulting page is read again.
            Browser.Document.InvokeScript("AlanKontrolveKayit");
            CurrentStep = Step.Fetching;
        }

        private void CheckIfSmsSentForTheStudent(HtmlElement row, IEnumerable<string> studentNumbers)
        {
            // The third cell holds the student number, matched by exact string equality: a list
            // containing "123" ticks only rows whose third cell text is exactly "123".
            if (studentNumbers.Contains(row.GetElementsByTagName("td")[2].InnerText))
            {
                foreach (HtmlElement element in row.GetElementsByTagName("input"))
                {
                    // Every input in a matching row whose id contains chkGonderildi is checked,
                    // not just the first.
                    if (element.Id.Contains("chkGonderildi"))
                    {
                        element.SetAttribute("checked", "true");
                    }
                }
            }
        }
    }
}
