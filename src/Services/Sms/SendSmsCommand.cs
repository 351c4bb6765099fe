/*
 * Command that carries the messages SmsService.SendSms posts to the SMS endpoint.
 */
using System.Collections.Generic;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Sms
{
    public class SendSmsCommand : Command
    {
        public IEnumerable<SmsMessage> Messages { get; set; }
    }
}
