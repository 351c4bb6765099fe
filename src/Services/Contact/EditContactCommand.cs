namespace PelroNia.WinClient.Services.Contact
{
    /// <summary>
    /// Starts from the contact's labels, so labels added to it keep the ones it had.
    /// </summary>
    public class EditContactCommand
    {
        public EditContactCommand(ContactModel model)
        {
            ContactId = model.Id;
            Labels = model.Labels;
        }

        public int ContactId { get; set; }
        public string Labels { get; set; }
    }
}
