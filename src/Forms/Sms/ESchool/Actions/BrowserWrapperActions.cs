using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Student;

namespace PelroNia.WinClient.Forms.Sms.ESchool.Actions
{
    /// <summary>
    /// A step action that works on BrowserWrapper's page.
    /// </summary>
    public interface IBrowserWrapperAction
    {
        void Execute(BrowserWrapper browser);
    }

    /// <summary>
    /// Runs an action for BrowserWrapper. The Initial and Login actions are the student import's,
    /// written for ESchool; BrowserWrapper does their work here, and its login ends at
    /// Step.Fetching, where the absence screen is read.
    /// </summary>
    public static class BrowserWrapperActions
    {
        /// <summary>
        /// 0 means the school menu has not been opened, 1 means the absence screen is next; kept per
        /// login action, which Reload makes anew.
        /// </summary>
        private static readonly ConditionalWeakTable<IESchoolAction, StrongBox<int>> LoginSteps =
            new ConditionalWeakTable<IESchoolAction, StrongBox<int>>();

        public static void Execute(this IESchoolAction action, BrowserWrapper browser)
        {
            switch (action)
            {
                case IBrowserWrapperAction own:
                    own.Execute(browser);
                    break;
                case InitialEschoolAction _:
                    browser.OnFormInitialized(new FormInitializedEventArgs(browser.Browser.GetImageById("image1")));
                    break;
                case LoginEschoolAction _:
                    Login(browser, LoginSteps.GetOrCreateValue(action));
                    break;
                default:
                    throw new NotSupportedException(action.GetType().Name);
            }
        }

        private static void Login(BrowserWrapper browser, StrongBox<int> innerStep)
        {
            var document = browser.Browser.Document;
            var name = document.GetElementById("lblKisi")?.InnerText;
            if (string.IsNullOrEmpty(name) && innerStep.Value == 0)
            {
                browser.OnLoginFailed(new FormInitializedEventArgs(browser.Browser.GetImageById("image1")));
                return;
            }

            var sideMenu = document.GetElementById("ModulMenu1_TB_AnaMenu");
            var isAdmin = sideMenu != null && sideMenu.GetElementsByTagName("td").Cast<HtmlElement>()
                              .Any(element => element.InnerText == "Yönetici Modülü");
            browser.OnLoggedIn(new LoggedInEventArgs(name, isAdmin));

            if (innerStep.Value == 0)
            {
                Click(document, "span", $"{browser.SchoolType} Kurum İşlemleri", innerStep);
                return;
            }

            if (innerStep.Value == 1)
            {
                Click(document, "td", "Günlük Devamsızlık Girişi", innerStep);
            }

            browser.CurrentStep = Step.Fetching;
        }

        private static void Click(HtmlDocument document, string tagName, string text, StrongBox<int> innerStep)
        {
            foreach (HtmlElement element in document.GetElementsByTagName(tagName))
            {
                if (element.InnerText == text)
                {
                    innerStep.Value++;
                    element.InvokeMember("click");
                }
            }
        }
    }
}
