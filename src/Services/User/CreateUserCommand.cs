/*
 * Carries a new account's sign-in email and password together with the school's name, phone and
 * city and district ids. It derives from Command.
 */
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.User
{
    /// <summary>
    /// Registers a school account.
    /// </summary>
    public class CreateUserCommand : Command
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string SchoolName { get; set; }
        public string Phone { get; set; }
        public int CityId { get; set; }
        public int DistrictId { get; set; }
    }
}
