/*
 * Student row from the students endpoint, with derived values for parent phones, display name,
 * classroom label and school level.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelroNia.WinClient.Services.Student
{
    public class StudentModel
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int StudentNumber { get; set; }
        public int ClassroomId { get; set; }
        public int ClassroomGrade { get; set; }
        public string ClassroomName { get; set; }
        public string Notes { get; set; }
        public string CitizenshipIdentity { get; set; }
        public List<Contact> Contacts { get; set; }
        public int RowOrder { get; set; }
        /// <summary>
        /// Null when Contacts is null or holds no contact of that type; otherwise the phone of the
        /// first match.
        /// </summary>
        public string MotherPhone => Contacts?.FirstOrDefault(c => c.ContactType == ContactType.Mother.Id)?.Phone;
        public string FatherPhone => Contacts?.FirstOrDefault(c => c.ContactType == ContactType.Father.Id)?.Phone;
        public string FullName => FirstName + " " + LastName;
        /// <summary>
        /// Grade 10 with classroom name A gives "10/A".
        /// </summary>
        public string Classroom => $"{ClassroomGrade}/{ClassroomName}";
        /// <summary>
        /// Grade 9 and above counts as high school and grade 8 and below as secondary, so every
        /// grade falls in exactly one of the two.
        /// </summary>
        public bool HighSchool => ClassroomGrade > 8;
        public bool SecondarySchool => ClassroomGrade < 9;
    }
}
