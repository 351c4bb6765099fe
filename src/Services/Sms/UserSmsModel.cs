using System;

namespace PelroNia.WinClient.Services.Sms
{
    /// <summary>
    /// One SMS record with its credit cost and delivery status.
    /// </summary>
    public class UserSmsModel
    {
        public string Phone { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public int Credit { get; set; }
        public DateTime RequestDateTimeUtc { get; set; }
        public DateTime ResponseDateTimeUtc { get; set; }
        public DateTime CreatedOnDateTimeUtc { get; set; }
        public SmsStatus Status { get; set; }
    }
}
