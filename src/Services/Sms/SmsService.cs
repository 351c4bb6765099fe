using System.Collections.Generic;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Sms
{
    /// <summary>
    /// Sending goes through the web API; history is read from the notification client.
    /// </summary>
    public class SmsService : ServiceBase<SmsService>
    {
        private const string Api = "api/v1/sms";

        public Result SendSms(SendSmsCommand command)
        {
            return ClientPool.GetWebApi().Post(Api, command);
        }

        public List<UserSmsModel> GetUserSmsList()
        {
            // The same path is used on a different client.
            return ClientPool.GetNotification().Get<List<UserSmsModel>>(Api);
        }
    }
}
