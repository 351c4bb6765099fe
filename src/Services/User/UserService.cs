/*
 * Wraps the user endpoints: most calls go through the logged-in web API client, registration and
 * reset links through the public client, and password changes go straight to the identity server
 * with the current bearer token. Login fills Context in a fixed order that its license lookup
 * depends on.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.User
{
    public class UserService : ServiceBase<UserService>
    {
        private const string Api = "api/v1/users";

        public void Login(string email, string password)
        {
            var accessToken = ClientPool.Login(email, password);
            var userInfo = ClientPool.GetWebApi().Get<UserModel>("api/v1/users/me");
            // Context must be set before the lookup below, which reads Context.LicenseTypeId; if
            // no license type matches, First throws with Context already set.
            Context.Set(accessToken, userInfo);
            var licenseTypeModel = Singleton<LicenseTypeService>.Instance.GetList()
                .First(l => l.Id == Context.LicenseTypeId);
            Context.SetLicenseTypeName(licenseTypeModel.Name);
        }

        public UserModel GetCurrentUserInfo()
        {
            // Sends the running version with the request; the timer in Program calls this every
            // ten seconds.
            return ClientPool.GetWebApi().Get<UserModel>("api/v1/users/me?version=" + Application.ProductVersion);
        }

        public Result Register(CreateUserCommand command)
        {
            return ClientPool.GetPublic().Post(Api, command);
        }

        public Result SendResetPasswordLink(SendResetPasswordLinkCommand command)
        {
            return ClientPool.GetPublic().Post("api/v1/users/send-reset-password-link", command);
        }

        public Result Update(UpdateUserCommand command)
        {
            return ClientPool.GetWebApi().Put(Api, command);
        }

        public UserRecords GetUserRecords()
        {
            return ClientPool.GetWebApi().Get<UserRecords>("api/v1/users/record-counts");
        }

        public Result ChangePassword(ChangeCustomerPasswordModel model)
        {
            // Blocks the calling thread until the response arrives.
            using var httpClient = new HttpClient { BaseAddress = new Uri(Env.Current.IdentityServerUrl) };
            httpClient.SetBearerToken(Context.AccessToken);
            using var httpResponseMessage = httpClient.PostAsync("/api/v1/users/change-password", model.ToJsonContent()).GetAwaiter().GetResult();
            var result = httpResponseMessage.ToResult();
            if (result.IsSuccess)
            {
                // The stored password follows the change only when the server reports success.
                Config.Password = model.NewPassword;
            }

            return result;
        }
    }
}
