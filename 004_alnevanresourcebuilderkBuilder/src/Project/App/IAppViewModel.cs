using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    /// <summary>
    /// An app of the project, loaded or not: where it is kept (a file path, or a dev group of the
    /// repository) and its tree state.
    /// </summary>
    public interface IAppViewModel : IViewModel, IAppResourcesViewModel
    {
        string Path { get; set; }

        string DevGroup { get; set; }

        bool TreeIsSelected { get; set; }
    }
}
