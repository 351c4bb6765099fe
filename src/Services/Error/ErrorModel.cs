namespace PelroNia.WinClient.Services.Error
{
    /// <summary>
    /// An error report; Image is the reference that UploadImage returned.
    /// </summary>
    public class ErrorModel
    {
        public int ReporterUserId { get; set; }
        public string Message { get; set; }
        public string Image { get; set; }
    }
}
