// Stand-in for the MSHTML interop types (the web browser's document model): only the members
// kBuilder's release notes view calls. A plain stand-in of the host's browser engine: nothing here
// implements these interfaces, so the view compiles but its cast of the loaded page to them fails.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLStyleSheet createStyleSheet(string bstrHref, int lIndex);
    }

    public interface IHTMLStyleSheet
    {
        int addRule(string bstrSelector, string bstrStyle, int lIndex);
    }
}
