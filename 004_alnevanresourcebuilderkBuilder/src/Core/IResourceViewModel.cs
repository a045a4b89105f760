/*
 * View model contracts wrapping a resource with its app and tree state; the covariant generic form
 * types Resource.
 */
using alnevan.resourcebuilder.kBuilder.Project.App;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public interface IResourceViewModel : IViewModel
    {
        AppViewModel App { get; }

        bool TreeIsSelected { get; set; }

        bool TreeIsExpanded { get; set; }

        object Resource { get; }
    }

    public interface IResourceViewModel<out TResource> : IResourceViewModel
    {
        new TResource Resource { get; }
    }
}
