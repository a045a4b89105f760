// Stand-in for EO.WebBrowser: namespaces kBuilder imports without using a type of them.
namespace EO.WebBrowser.DOM
{
    internal static class NamespaceMarker
    {
    }
}

namespace EO.Internal
{
    internal static class NamespaceMarker
    {
    }
}
