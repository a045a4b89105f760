// Stand-in for EO.WebBrowser.Wpf: namespaces kBuilder imports without using a type of them.
namespace EO.WebBrowser.Wpf
{
    internal static class NamespaceMarker
    {
    }
}
