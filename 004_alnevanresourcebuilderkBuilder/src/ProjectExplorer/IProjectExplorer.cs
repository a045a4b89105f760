using System;
using System.Threading.Tasks;
using Gemini.Framework;
using alnevan.resourcebuilder.kBuilder.Project;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer
{
    /// <summary>
    /// The project explorer tool: holds the open project and opens, saves and closes it.
    /// </summary>
    public interface IProjectExplorer : ITool
    {
        ProjectViewModel Project { get; set; }

        bool IsProjectChanging { get; set; }

        bool IsBusy { get; }

        void CanClose(Action<bool> callback);

        Task OpenProject(string path);

        Task<bool> SaveProject(string path = null);
    }
}
