/*
 * These are the argument types the eschool actions pass when raising ESchool events: fetched
 * classes, a captcha image, a login result and fetched students.
 */
using System.Collections.Generic;
using System.Drawing;

namespace PelroNia.WinClient.Forms.Student;



public sealed class ClassesFetchedEventArgs : System.EventArgs
{
    public List<ClassInfo> Classes { get; private set; }
    public ClassesFetchedEventArgs(List<ClassInfo> classes)
    {
        Classes = classes;
    }
}
public sealed class FormInitializedEventArgs : System.EventArgs
{
    /// <summary>
    /// LoginEschoolAction also uses this type when a login fails, passing a freshly read "image1"
    /// image.
    /// </summary>
    public Image CaptchaImage { get; private set; }
    public FormInitializedEventArgs(Image captchaImage)
    {
        CaptchaImage = captchaImage;
    }
}

public sealed class ListFetchedEventArgs : System.EventArgs
{
}

public sealed class LoggedInEventArgs : System.EventArgs
{
    public string Name { get; private set; }
    /// <summary>
    /// Set from CheckIsAdmin, which is true only when the side menu has a "Yönetici Modülü" cell.
    /// </summary>
    public bool IsAdmin { get; private set; }

    public LoggedInEventArgs(string name, bool isAdmin)
    {
        Name = name;
        IsAdmin = isAdmin;
    }
}

public sealed class StudentsFetchedEventArgs : System.EventArgs
{
    public List<StudentInfo> Students { get; private set; }

    public StudentsFetchedEventArgs(List<StudentInfo> students)
    {
        Students = students;
    }
}
