using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Student
{
    /// <summary>
    /// Who a student's phone number belongs to. Key is the localization key of the name.
    /// </summary>
    public class ContactType
    {
        public static readonly ContactType Mother = new ContactType(1, "Mother");

        public static readonly ContactType Father = new ContactType(2, "Father");

        public static readonly IEnumerable<ContactType> All = new[] { Mother, Father };

        private ContactType(int id, string key)
        {
            Id = id;
            Key = key;
        }

        public int Id { get; }

        internal string Key { get; }

        public string Name => MB.GetValue(Key);
    }
}
