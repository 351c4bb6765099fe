namespace PelroNia.WinClient.Services
{
    /// <summary>
    /// The school level an optical form type is made for; the server sends the number.
    /// </summary>
    public enum SchoolType
    {
        High = 1,
        PrimaryAndSecondary = 2
    }
}
