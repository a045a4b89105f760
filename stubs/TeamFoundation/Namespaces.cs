// Stand-in for the TeamFoundation / VisualStudio.Services client: kBuilder only imports these
// namespaces, so the stand-in holds one marker type in each and nothing more.
namespace Microsoft.TeamFoundation.WorkItemTracking.WebApi.Models
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.VisualStudio.Services.Common
{
    internal static class NamespaceMarker
    {
    }
}
