/*
 * Localized text entry from the API: a name and its value.
 */
namespace PelroNia.WinClient.Services.Localization
{
    public class LocalString
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
