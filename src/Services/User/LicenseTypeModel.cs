/*
 * A license type, given as an id and a display name.
 */
namespace PelroNia.WinClient.Services.User
{
    public class LicenseTypeModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
