/*
 * Request body that UserService.ChangePassword posts to the identity server.
 */
namespace PelroNia.WinClient.Services.User
{
    public class ChangeCustomerPasswordModel
    {
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
