namespace PelroNia.WinClient.Services.User
{
    /// <summary>
    /// The signed-in school account, as users/me returns it. Id is the school's id.
    /// </summary>
    public class UserModel
    {
        public int Id { get; set; }
        public string SubjectId { get; set; }
        public string Email { get; set; }
        public string SchoolName { get; set; }
        public string Phone { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public int DistrictId { get; set; }
        public string DistrictName { get; set; }
        public int SmsBalance { get; set; }
    }
}
