/*
 * Reads the father's and mother's mobile numbers for each collected student from the page in
 * eschool.Browser, one student at a time. Each Execute call does one step of a four-step cycle
 * held in _currentAction: search by identity number, open "Baba Bilgileri", read the father's
 * number and open "Anne Bilgileri", then read the mother's number and move to the next student.
 * _currentIndex and _currentAction keep their values between calls, so one instance must serve the
 * whole run. When no students are left, it sets CurrentStep to Completed.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PelroNia.WinClient.Forms.Student;



public class FetchContactAction : IESchoolAction
{
    private int _currentIndex = 0;
    private ContactActionEnum _currentAction = ContactActionEnum.SearchingStudent;

    public void Execute(ESchool eschool)
    {
        // This also covers an empty list: with zero students the first call completes at once,
        // before any division by the count.
        if (_currentIndex == eschool.Students.Count)
        {
            eschool.CurrentStep = Step.Completed;
            return;
        }

        var document = eschool.Browser.Document;

        if (_currentAction == ContactActionEnum.SearchingStudent)
        {
            // The percent counts finished students, so index 3 of 10 gives 30 while the text shows
            // 4/10.
            eschool.OnProgressChanged(new ProgressChangedEventArgs(100 * _currentIndex / eschool.Students.Count, 
                $"{Services.MB.GetValue("ReadingStudentParentPhoneInfoMessage")} {_currentIndex + 1}/{eschool.Students.Count}\r\n " +
                $"{eschool.Students[_currentIndex].Class} - {eschool.Students[_currentIndex].StudentNumber} - " +
                $"{eschool.Students[_currentIndex].Name} {eschool.Students[_currentIndex].Surname}"));
            document.GetElementById("OGRMenu1_rdTC").SetAttribute("checked", "true");
            document.GetElementById("OGRMenu1_txtTC").SetAttribute("Value",  eschool.Students[_currentIndex].IdentityNo);
            document.GetElementById("OGRMenu1_btnAra").InvokeMember("click");
            _currentAction = ContactActionEnum.SearchingFatherInfo;
        }
        else if (_currentAction == ContactActionEnum.SearchingFatherInfo)
        {
            foreach (HtmlElement displayElement in document.GetElementsByTagName("td"))
            {
                if (displayElement.InnerText == "Baba Bilgileri")
                {
                    displayElement.InvokeMember("click");
                }
            }
            _currentAction = ContactActionEnum.FetchingFatherInfo;
        }
        else if (_currentAction == ContactActionEnum.FetchingFatherInfo)
        {
            // FatherPhone stays null when the page has no txtTelCep field.
            eschool.Students[_currentIndex].FatherPhone = document.GetElementById("txtTelCep")?.GetAttribute("value");
            _currentAction = ContactActionEnum.FetchingMotherInfo;

            foreach (HtmlElement displayElement in document.GetElementsByTagName("td"))
            {
                if (displayElement.InnerText == "Anne Bilgileri")
                {
                    displayElement.InvokeMember("click");
                }
            }
        }
        else
        {
            eschool.Students[_currentIndex].MotherPhone = document.GetElementById("txtTelCep")?.GetAttribute("value");
            _currentIndex++;
            _currentAction = ContactActionEnum.SearchingStudent;
        }
    }
    
    private enum ContactActionEnum
    {
        SearchingStudent,
        SearchingFatherInfo,
        FetchingFatherInfo,
        FetchingMotherInfo
    }
}
