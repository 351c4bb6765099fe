namespace PelroNia.WinClient.Forms.Student;

/// <summary>
/// The page steps of the e-school browsers: ESchool's student import runs Initial to Completed,
/// BrowserWrapper's absence list runs Initial, Login, Fetching and PeriodSelection.
/// </summary>
public enum Step
{
    Initial,
    Login,
    FetchingClasses,
    FetchingStudents,
    FetchingContacts,
    Completed,
    Fetching,
    PeriodSelection
}
