namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// Where a text is written on a printed sheet (OpticalFormTextLocation): the top-left corner of
    /// the text, in pixels of the form definition's picture.
    /// </summary>
    public class Location
    {
        public int X { get; set; }
        public int Y { get; set; }
    }
}
