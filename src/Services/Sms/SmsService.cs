/*
 * Sends SMS through the web API client and lists sent ones through the notification client on the
 * same path; Send checks the balance held in Context before posting and deducts the credits after
 * a successful post.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Sms
{
    public class SmsService : ServiceBase<SmsService>
    {
        private const string Api = "api/v1/sms";

        public Result SendSms(SendSmsCommand command)
        {
            return ClientPool.GetWebApi().Post(Api, command);
        }

        /// <summary>
        /// Sends the messages when the balance pays their credit, and lowers the balance in Context.
        /// </summary>
        public Result Send(List<SmsMessage> messages)
        {
            var credit = new SmsCreditCalculator().Calculate(messages.Select(m => m.Body));
            // Example: a balance of 3 with bodies of 100 and 200 characters costs 1 + 2 = 3, so
            // the send goes ahead and the balance becomes 0.
            if (credit > Context.User.SmsBalance)
            {
                return new Result(false, false, "InsufficientSmsBalance");
            }

            var result = SendSms(new SendSmsCommand { Messages = messages });
            if (result.IsSuccess)
            {
                // The new balance is computed locally from the Context value and is written only
                // when the post succeeds.
                Context.SetSmsCredit(Context.User.SmsBalance - credit);
            }

            return result;
        }

        public List<UserSmsModel> GetUserSmsList()
        {
            return ClientPool.GetNotification().Get<List<UserSmsModel>>(Api);
        }
    }
}
