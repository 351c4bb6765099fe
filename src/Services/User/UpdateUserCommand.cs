/*
 * Carries the same school fields as CreateUserCommand, without the email and password. It also
 * derives from Command.
 */
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.User
{
    /// <summary>
    /// Changes the school's contact details.
    /// </summary>
    public class UpdateUserCommand : Command
    {
        public string SchoolName { get; set; }
        public string Phone { get; set; }
        public int CityId { get; set; }
        public int DistrictId { get; set; }
    }
}
