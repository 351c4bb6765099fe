/*
 * Searches the page in eschool.Browser class by class and collects the listed students into
 * eschool.Students. Calls alternate: one call fills the grade, branch and department dropdowns and
 * clicks search, and the next call reads the dgListe table and moves to the next class. When the
 * table is missing, the same class is searched again, up to MaxTry retries, and then it is
 * skipped. After the last class it sets CurrentStep to FetchingContacts and reports 100 percent.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PelroNia.WinClient.Forms.Student;

public class FetchStudentESchoolAction : IESchoolAction
{
    private const int MaxTry = 5;
    private int _currentClassIndex = 0;
    private int page;
    /// <summary>
    /// True when the next call should submit a search, false when it should read the results.
    /// </summary>
    private bool _searching = true;
    private int _currentTry;

    public void Execute(ESchool eschool)
    {
        if (_currentClassIndex == eschool.Classes.Count)
        {
            eschool.CurrentStep = Step.FetchingContacts;
            eschool.Browser.Url = eschool.Browser.Document.Url;
            eschool.OnProgressChanged(new ProgressChangedEventArgs(100, Services.MB.GetValue("StudentInfoReadMessage")));
            return;
        }

        var doc = eschool.Browser.Document;

        if (_searching)
        {
            SetDdlValue(doc, "ddlSinifi", eschool.Classes[_currentClassIndex].Grade);
            SetDdlValue(doc, "ddlSube", eschool.Classes[_currentClassIndex].Branch);
            SetDdlValue(doc, "ddlAlani", eschool.Classes[_currentClassIndex].Department);
            doc.GetElementById("ddlDurumu").SetAttribute("Value", "0");
            doc.GetElementById("btnAra").InvokeMember("click");
            eschool.OnProgressChanged(new ProgressChangedEventArgs(
                                      _currentClassIndex * 100 / eschool.Classes.Count,
                                      Services.MB.GetValue("ReadingStudentInfoMessage")));
            _searching = false;
            return;
        }
        var list = doc.GetElementById("dgListe");

        if (list != null)
        {
            var elements = list.GetElementsByTagName("tr");
            foreach (HtmlElement element in elements)
            {
                var student = ParseStudent(eschool, element);
                // A student listed under more than one class is kept only once, the first time its
                // StudentNumber appears.
                if (student != null && eschool.Students.All(s => s.StudentNumber != student.StudentNumber))
                {
                    eschool.Students.Add(student);
                }
            }

            _currentTry = 0;
        }
        else if (_currentTry == MaxTry)
        {
            _currentTry = 0;
        }
        else
        {
            // The increment below undoes this, so the same class is searched again; five missing
            // tables raise _currentTry to 5, and a sixth one skips the class.
            _currentClassIndex -= 1;
            _currentTry += 1;
        }

        _currentClassIndex += 1;
        _searching = true;
    }

    /// <summary>
    /// Picks the option whose trimmed text equals the trimmed argument and sets that option's
    /// value; a missing dropdown or no match leaves the selection as it was.
    /// </summary>
    private void SetDdlValue(HtmlDocument doc, string id, string text)
    {
        var ddlElement = doc.GetElementById(id);
        if (ddlElement == null)
            return;

        foreach (HtmlElement element in ddlElement.GetElementsByTagName("option"))
        {
            if ((element.InnerText?.Trim() ?? string.Empty) == text.Trim())
            {
                ddlElement.SetAttribute("Value", element.GetAttribute("value"));
                return;
            }
        }
    }

    private StudentInfo ParseStudent(ESchool eschool, HtmlElement row)
    {
        var cells = row.GetElementsByTagName("td");
        // Skips rows of fewer than seven cells (empty rows, a pager or a footer) and the header
        // row whose third cell reads "Adı".
        if (cells == null || cells.Count < 7 || cells[2].InnerText == "Adı")
            return null;

        // Column 5 holds the class text, and a row whose class key matches none of eschool.Classes
        // returns null and is dropped.
        var @class = eschool.Classes.FirstOrDefault(c => c.Key == ClassInfo.Parse(cells[5].InnerText).Key);

        if (@class != null)
        {
            return new StudentInfo
            {
                IdentityNo = cells[1].InnerText,
                Name = cells[2].InnerText,
                Surname = cells[3].InnerText,
                StudentNumber = cells[4].InnerText,
                Class = @class.PelroNiaClassName,
                StatusText = cells[6].InnerText
            };
        }

        return null;
    }
}
