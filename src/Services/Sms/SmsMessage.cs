namespace PelroNia.WinClient.Services.Sms
{
    /// <summary>
    /// One message of a batch: the phone it goes to, its title (one of SmsTitles.All) and its text.
    /// </summary>
    public class SmsMessage
    {
        public string Phone { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
