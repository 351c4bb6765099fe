using System.Drawing;
using System.Windows.Forms;
using mshtml;

namespace PelroNia.WinClient
{
    /// <summary>
    /// Reads a rendered image back out of the page by way of the clipboard.
    /// </summary>
    public static class WebBrowserExtensions
    {
        // this method image's html 'id' attribute is needed. Add only id prop
        // <img id="blur" src="@Model.ImageAsBase64Url">
        public static Image GetImageById(this WebBrowser webBrowser, string id)
        {
            // Cast to the MSHTML interfaces, because the managed HtmlDocument cannot build a
            // control range.
            var doc = (IHTMLDocument2)webBrowser.Document.DomDocument;

            // Get body element
            var imgBody = (IHTMLControlRange)((HTMLBody)doc.body).createControlRange();

            // Get all img
            var allImgElement = doc.images;

            // Iterate img tags
            foreach (IHTMLImgElement imgElement in allImgElement)
            {
                // Get img id attribute
                var imgId = ((IHTMLElement)imgElement).id;
                // The comparison is ordinal and case-sensitive, and only the first image with a
                // matching id is used.
                if (imgId == id)
                {
                    // Adds the img html element to body
                    imgBody.add((IHTMLControlElement)imgElement);

                    // Copy selected image to clipboard
                    imgBody.execCommand("copy", false, null);

                    // Get the image from clipboard and return it
                    using (var bitmap = (Bitmap)Clipboard.GetDataObject().GetData(DataFormats.Bitmap))
                    {
                        // A copy of the bitmap is returned, so the image still exists after the
                        // using block disposes the clipboard bitmap.
                        return new Bitmap(bitmap);
                    }
                }
            }
            // Returns null when no image has this id.
            return null;
        }
    }
}
