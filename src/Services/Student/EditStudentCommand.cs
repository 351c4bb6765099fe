/*
 * Carries the edit of one student, picked by StudentId. The New prefix marks the replacement
 * values, while CitizenshipIdentity and Contacts carry no prefix.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Student
{
    /// <summary>
    /// Replaces the student's fields and contacts.
    /// </summary>
    public class EditStudentCommand
    {
        public int StudentId { get; set; }
        public string NewFirstName { get; set; }
        public string NewLastName { get; set; }
        public int NewClassroomId { get; set; }
        public int NewStudentNumber { get; set; }
        public string NewNotes { get; set; }
        public string CitizenshipIdentity { get; set; }
        public List<Contact> Contacts { get; set; }
    }
}
