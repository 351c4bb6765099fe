/*
 * Carries the fields for creating a student as settable properties. Contacts is a list of Contact,
 * each of which has a Validate method for its phone and type.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Student
{
    /// <summary>
    /// Source is one of the SourceTypes values.
    /// </summary>
    public class CreateStudentCommand
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int ClassroomId { get; set; }
        public int StudentNumber { get; set; }
        public string Notes { get; set; }
        public string CitizenshipIdentity { get; set; }
        public List<Contact> Contacts { get; set; }
        public string Source { get; set; }
    }
}
