namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// A printable sheet of an optical form type.
    /// </summary>
    public class OpticalFormDefinition
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The picture's relative path, locally and on the web API.
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Where the printer writes each student detail on the picture.
        /// </summary>
        public OpticalFormTextLocation TextLocation { get; set; }
    }
}
