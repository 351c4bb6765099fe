using System;
using System.Linq;

namespace PelroNia.WinClient.Services.Student
{
    /// <summary>
    /// A phone number kept with a student; ContactType holds a ContactType Id.
    /// </summary>
    public class Contact
    {
        public int Id { get; set; }
        public string Phone { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int ContactType { get; set; }
        public bool UseForSms { get; set; }

        /// <summary>
        /// The localization key of the type's name.
        /// </summary>
        public string ContactTypeName => Student.ContactType.All.FirstOrDefault(t => t.Id == ContactType)?.Key;

        /// <summary>
        /// Throws with the message to show when the phone is not 10 digits or the type is unknown.
        /// </summary>
        public void Validate()
        {
            if (Phone == null || Phone.Length != 10 || !Phone.All(char.IsDigit))
            {
                throw new InvalidOperationException($"Telefon numarası 10 rakamdan oluşmalıdır: {Phone}");
            }

            if (ContactTypeName == null)
            {
                throw new InvalidOperationException($"{Phone} numarası için tür seçilmelidir.");
            }
        }
    }
}
