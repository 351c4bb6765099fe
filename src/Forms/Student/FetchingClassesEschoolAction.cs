/*
 * Reads the class list from the class-branch dropdown, then moves the browser to the student
 * search screen, one stage per Execute call. innerStep tracks the stage: 0 parses the options and
 * clicks the "Ana Menu" image, 1 clicks the "{SchoolType} Öğrenci İşlemleri" span, and 2 raises
 * the classes-fetched event. The parsed entries stay in _classes across calls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PelroNia.WinClient.Forms.Student
{
    public class FetchingClassesEschoolAction : IESchoolAction
    {
        private readonly List<ClassInfo> _classes = new List<ClassInfo>();

        private int innerStep;
        public void Execute(ESchool eschool)
        {
            if (innerStep == 0)
            {
                ParseClasses(eschool);
            }
            else if (innerStep == 1)
            {
                ProceedToStudentSearchScreen(eschool);
            }
            else if (innerStep == 2)
            {
                eschool.OnClassFetched(new ClassesFetchedEventArgs(_classes));
            }
        }

        private void ProceedToStudentSearchScreen(ESchool eschool)
        {
            foreach (HtmlElement element in eschool.Browser.Document.GetElementsByTagName("span"))
            {
                if (!string.IsNullOrEmpty(element.InnerText))
                {
                    if (element.InnerText == $"{eschool.SchoolType} Öğrenci İşlemleri")
                        element.InvokeMember("click");
                }
            }

            // innerStep advances even when no span matched, so the next call raises the event
            // anyway.
            innerStep++;
        }

        /// <summary>
        /// Uses the first select whose id ends with ddlSinifSube and falls back to the element with
        /// id ddlSinifiSube.
        /// </summary>
        private HtmlElement GetClassBranchDdl(ESchool eschool)
        {
            foreach (HtmlElement element in eschool.Browser.Document.GetElementsByTagName("select"))
            {
                if (element.Id.EndsWith("ddlSinifSube"))
                    return element;
            }

            return eschool.Browser.Document.GetElementById("ddlSinifiSube");
        }

        private void ParseClasses(ESchool eschool)
        {
            eschool.OnProgressChanged(new ProgressChangedEventArgs(0, $"Sınıf bilgileri okunuyor...."));

            var ddlSinifSube = GetClassBranchDdl(eschool);

            var elements = ddlSinifSube.GetElementsByTagName("option");

            for (var i = 0; i < elements.Count; i++)
            {
                var element = elements[i];
                // Options with empty text are skipped, and progress uses the option index, so
                // option 3 of 12 gives 25 percent.
                if (!string.IsNullOrEmpty(element.InnerText))
                {
                    _classes.Add(ClassInfo.Parse(element.InnerText));
                    eschool.OnProgressChanged(new ProgressChangedEventArgs(100 * i / elements.Count, _classes.Last().Key ?? ""));
                }
            }
            // innerStep advances whether or not the "Ana Menu" image is found.
            innerStep++;
            foreach (HtmlElement element in eschool.Browser.Document.GetElementsByTagName("img"))
            {
                if (element.GetAttribute("alt") == "Ana Menu")
                {
                    element.InvokeMember("click");
                }
            }
        }
    }
}
