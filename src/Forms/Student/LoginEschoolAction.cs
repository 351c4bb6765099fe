/*
 * Checks that the page in eschool.Browser shows a logged-in user, then moves toward the daily
 * absence entry screen over several Execute calls. At innerStep 0, an empty lblKisi text raises
 * the login-failed event with a fresh "image1" image; otherwise it raises the logged-in event and
 * clicks the "{SchoolType} Kurum İşlemleri" span. At innerStep 1 it clicks the "Günlük Devamsızlık
 * Girişi" cell and sets CurrentStep to FetchingClasses.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PelroNia.WinClient.Forms.Student;

public class LoginEschoolAction : IESchoolAction
{
    private int innerStep;
    public void Execute(ESchool eschool)
    {
        eschool.OnProgressChanged(new ProgressChangedEventArgs(0,Services.MB.GetValue("ReadingClasslevelInfoMessage")));
        
        var name = FetchName(eschool);

        // The name is checked only at innerStep 0, so later calls raise the logged-in event even
        // when the name is empty.
        if (string.IsNullOrEmpty(name) && innerStep == 0)
        {
            eschool.OnLoginFailed(new FormInitializedEventArgs(eschool.Browser.GetImageById("image1")));
            return;
        }

        eschool.OnLoggedIn(new LoggedInEventArgs(name, CheckIsAdmin(eschool)));

        // innerStep rises only when the span is found, so without it every later call repeats this
        // stage.
        if (innerStep == 0)
        {
            ProceedToSchoolMenu(eschool);
            return;
        }
        else if (innerStep == 1)
        {
            ProceedToAbsenceScreen(eschool);
        }
        // This line runs for any innerStep of 1 or more, even when no absence cell was clicked.
        eschool.CurrentStep = Step.FetchingClasses;
    }

    private void ProceedToAbsenceScreen(ESchool eschool)
    {
        foreach (HtmlElement element in eschool.Browser.Document.GetElementsByTagName("td"))
        {
            if (!string.IsNullOrEmpty(element.InnerText))
            {
                if (element.InnerText == "Günlük Devamsızlık Girişi")
                {
                    innerStep++;
                    element.InvokeMember("click");
                }
            }
        }
    }

    private void ProceedToSchoolMenu(ESchool eschool)
    {
        foreach (HtmlElement element in eschool.Browser.Document.GetElementsByTagName("span"))
        {
            if (!string.IsNullOrEmpty(element.InnerText))
            {
                if (element.InnerText == $"{eschool.SchoolType} Kurum İşlemleri")
                {
                    innerStep++;
                    element.InvokeMember("click");
                }
            }
        }
    }

    private bool CheckIsAdmin(ESchool eschool)
    {
        var sideMenuElement = eschool.Browser.Document.GetElementById("ModulMenu1_TB_AnaMenu");
        // A missing or empty side menu means the user is not an admin.
        if (sideMenuElement == null || sideMenuElement.Children == null || sideMenuElement.Children.Count == 0)
            return false;

        foreach (HtmlElement element in sideMenuElement.GetElementsByTagName("td"))
        {
            if (!string.IsNullOrEmpty(element.InnerText))
            {
                if (element.InnerText == "Yönetici Modülü")
                {
                    return true;
                }
            }
        }

        return false;
    }

    private string FetchName(ESchool eschool)
    {
        var element = eschool.Browser.Document.GetElementById("lblKisi");
        return element?.InnerText;
    }
}
