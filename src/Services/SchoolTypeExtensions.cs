/*
 * Maps SchoolType.High to one tag and every other value to the second tag.
 */
namespace PelroNia.WinClient.Services
{
    public static class SchoolTypeExtensions
    {
        public static string GetTag(this SchoolType schoolType)
        {
            return schoolType == SchoolType.High ? "Lise" : "İlk/Orta Okul";
        }
    }
}
