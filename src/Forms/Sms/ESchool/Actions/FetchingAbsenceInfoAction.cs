using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Forms.Student;

namespace PelroNia.WinClient.Forms.Sms.ESchool.Actions
{
    /// <summary>
    /// Reads the absence screen: its warning periods always, and its list when one was asked for.
    /// The screen first shown after login has no list, so only the periods are reported.
    /// </summary>
    public class FetchingAbsenceInfoAction : IESchoolAction, IBrowserWrapperAction
    {
        public void Execute(PelroNia.WinClient.Forms.Student.ESchool eschool)
        {
            throw new NotSupportedException("The absence list is read by BrowserWrapper only.");
        }

        public void Execute(BrowserWrapper browser)
        {
            var document = browser.Browser.Document;
            browser.Periods = document.GetElementById("ddlUyariDilimi").GetElementsByTagName("option").Cast<HtmlElement>()
                .Where(option => int.TryParse(option.GetAttribute("value"), out _))
                .Select(option => new KeyValuePair<int, string>(int.Parse(option.GetAttribute("value")), option.InnerText))
                .ToList();

            var list = document.GetElementById("dgListe");
            if (list == null)
            {
                browser.OnPeriodsFetched();
                return;
            }

            // The first row is the header. The third cell holds the student number, which MarkAsSent
            // matches on; the name and the absent day count follow it.
            var records = list.GetElementsByTagName("tr").Cast<HtmlElement>().Skip(1)
                .Select(row => row.GetElementsByTagName("td"))
                .Select(cells => new AbsenceRecord
                {
                    StudentNumber = cells[2].InnerText,
                    FullName = cells[3].InnerText,
                    AbsentDayCount = cells[4].InnerText
                })
                .ToList();
            browser.OnAbsenceRecordsFetched(records);
        }
    }
}
