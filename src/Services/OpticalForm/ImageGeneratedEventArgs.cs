using System;
using System.Drawing;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// One drawn sheet. The printer disposes the image once the handlers have run.
    /// </summary>
    public class ImageGeneratedEventArgs : EventArgs
    {
        public Image Image { get; set; }
    }
}
