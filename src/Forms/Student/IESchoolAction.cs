namespace PelroNia.WinClient.Forms.Student;

/// <summary>
/// What one step does with the page that has just loaded. BrowserWrapper runs these through
/// BrowserWrapperActions.Execute.
/// </summary>
public interface IESchoolAction
{
    void Execute(ESchool eschool);
}
