namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// Where a text is written on a printed sheet (OpticalFormTextLocation). No member is read yet.
    /// </summary>
    public class Location
    {
    }
}
