// Stands in for the MSHTML interop declarations (Internet Explorer's page model) that
// WebBrowserExtensions casts the page to. Declarations only: they let the e-school code compile;
// the page model itself exists only behind WebBrowser on Windows, and Mono's WebBrowser has none.
using System.Collections;

namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
        IHTMLElementCollection images { get; }
    }

    public interface IHTMLElementCollection : IEnumerable
    {
    }

    public interface IHTMLElement
    {
        string id { get; }
    }

    public interface HTMLBody : IHTMLElement
    {
        object createControlRange();
    }

    public interface IHTMLControlElement
    {
    }

    public interface IHTMLImgElement
    {
    }

    public interface IHTMLControlRange
    {
        void add(IHTMLControlElement item);
        bool execCommand(string cmdID, bool showUI, object value);
    }
}
