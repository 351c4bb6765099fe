/*
 * Holds one student row collected by FetchStudentESchoolAction; FetchContactAction fills
 * FatherPhone and MotherPhone later.
 */
namespace PelroNia.WinClient.Forms.Student;



public class StudentInfo
{
    public ClassInfo ClassInfo { get; set; }
    public string IdentityNo { get; set; }
    public string StudentNumber { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    /// <summary>
    /// Holds the matched class's PelroNiaClassName.
    /// </summary>
    public string Class { get; set; }
    public string StatusText { get; set; }
    public string FatherPhone { get; set; }
    public string MotherPhone { get; set; }
}
