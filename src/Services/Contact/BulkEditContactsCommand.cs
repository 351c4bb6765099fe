/*
 * Holds a list of EditContactCommand objects for editing many contacts together.
 */
namespace PelroNia.WinClient.Services.Contact
{
    public class BulkEditContactsCommand
    {
        public System.Collections.Generic.List<EditContactCommand> Commands { get; set; }
    }
}
