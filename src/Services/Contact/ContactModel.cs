namespace PelroNia.WinClient.Services.Contact
{
    /// <summary>
    /// A student's contact as the contact list gives it; Labels holds its SMS groups, separated by
    /// commas.
    /// </summary>
    public class ContactModel
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public int ContactType { get; set; }
        public string Labels { get; set; }
        /// <summary>
        /// Ticked in the contacts grid; not sent.
        /// </summary>
        public bool Select { get; set; }
    }
}
