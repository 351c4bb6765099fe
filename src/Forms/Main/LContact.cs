namespace PelroNia.WinClient.Forms.Main
{
    /// <summary>
    /// A row of the old local backup's Contacts table: a phone of the Student whose No is StudentNo.
    /// </summary>
    public class LContact
    {
        public int StudentNo { get; set; }
        public string PhoneNumber { get; set; }
    }
}
