using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    /// <summary>
    /// A legacy report of the project, loaded or not: its resource, its file and its tree state.
    /// </summary>
    public interface IReportViewModel : IViewModel
    {
        alnevan.galnelio.report.Report Resource { get; }

        string Path { get; }

        bool TreeIsSelected { get; set; }
    }
}
