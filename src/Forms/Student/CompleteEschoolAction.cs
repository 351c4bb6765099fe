namespace PelroNia.WinClient.Forms.Student;

/// <summary>
/// Hands the students read to the import's host, once: ESchool runs this step again on any later
/// page load.
/// </summary>
public class CompleteEschoolAction : IESchoolAction
{
    private bool _completed;

    public void Execute(ESchool eschool)
    {
        if (_completed)
        {
            return;
        }

        _completed = true;
        eschool.OnStudentsFetched(new StudentsFetchedEventArgs(eschool.Students));
    }
}
