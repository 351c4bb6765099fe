/*
 * Reads the browser's "image1" image and raises the form-initialized event carrying it.
 */
using System.Windows.Forms;

namespace PelroNia.WinClient.Forms.Student;

public class InitialEschoolAction : IESchoolAction
{
    public void Execute(ESchool eschool)
    {
        var e = new FormInitializedEventArgs(eschool.Browser.GetImageById("image1"));
        eschool.OnFormInitialized(e);
    }
}
