// Stand-in for the MSHTML COM interop types (not served): the document and body the desktop reads
// a browser page's text from.
namespace mshtml
{
    public interface IHTMLElement
    {
        string innerText { get; set; }
    }

    public interface HTMLDocument
    {
        IHTMLElement body { get; }
    }
}
