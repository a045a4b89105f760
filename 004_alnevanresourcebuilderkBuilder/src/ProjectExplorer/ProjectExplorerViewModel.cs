/*
 * A left-side tool pane that owns the open project and handles opening, saving and closing it.
 * Assigning Project tears down the previous project (uninitialize it, clear the inspector
 * selection, notify ApplicationService, log the unload) before initializing the new one.
 * OpenProject closes documents, records the path, and assigns a fresh ProjectViewModel that it
 * clears again if loading fails. SaveProject saves, updates the recent list, and refreshes the
 * repository explorer unless a publish is in progress. A timer backs the project up every minute,
 * and progress messages feed Progress.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Services;
using Gemini.Framework.ToolBars;
using Gemini.Modules.ErrorList;
using Gemini.Modules.ToolBars;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.EventMessages;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;
using alnevan.resourcebuilder.kBuilder.Shell.Commands;

using MahApps.Metro.IconPacks;

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer
{
    [Export(typeof(IProjectExplorer))]
    public class ProjectExplorerViewModel : Tool, IProjectExplorer, IHandle<ProjectProgressEventMessage>
    {
        private IEventAggregator _eventAggregator = null;

        public override PaneLocation PreferredLocation => PaneLocation.Left;
        public override double PreferredWidth => 300;

        public bool IsBusy => Project?.IsBusy ?? false;

        private int _progress;
        public int Progress
        {
            get { return _progress; }
            set
            {
                if (_progress != value)
                {
                    _progress = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsProjectChanging { get; set; } = false;

        ProjectViewModel _project = null;
        public ProjectViewModel Project
        {
            get { return _project; }
            set
            {
                // The finally block resets this flag even when uninitializing or initializing
                // throws, so it cannot stay stuck at true.
                IsProjectChanging = true;

                try
                {
                    if (_project != null)
                    {
                        // Shut down the currently opened project
                        _project.UninitializeViewModel();

                        // Release the selected object in the inspector
                        IoC.Get<Gemini.Modules.Inspector.IInspectorTool>().SelectedObject = null;

                        // Do other things that need to happen once the project goes away
                        IoC.Get<ApplicationService>().ProjectUnloaded();

                        // Spam the output
                        IoC.Get<ShellViewModel>().Output($"Project '{_project.Name}' unloaded.");
                    }

                    _project = value;

                    if (_project != null)
                    {
                        _project.InitializeViewModel();
                    }
                }
                finally
                {
                    IsProjectChanging = false;
                }

                NotifyOfPropertyChange(() => Project);
            }
        }

        /// <summary>
        /// Kept in a field so the timer stays referenced; an unreferenced System.Threading.Timer
        /// can be collected and stop firing.
        /// </summary>
        private Timer _backupTimer;

        [ImportingConstructor]
        public ProjectExplorerViewModel(IShell shell, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.Subscribe(this);

            DisplayName = "Project Explorer";
            ToolBarDefinition = ToolBarDefinitions.ProjectExplorerToolBar;

            // The callback runs every 60,000 ms, first one minute after construction. It skips the
            // backup while there is no project or while an app is opening or changing, and it
            // swallows every exception from the backup.
            _backupTimer = new Timer(async (o) =>
            {
                try
                {
                    if (Project != null && !IoC.Get<ApplicationService>().IsAppOpening && !IoC.Get<ApplicationService>().IsAppChanging)
                    {
                        await IoC.Get<BackupService>().Backup(Project);
                    }
                }
                catch { }
            }, null, 1000 * 60, 1000 * 60);
        }

        /// <summary>
        /// Trace: a clean project, or none, gives result false and callback(true). A dirty project
        /// asks the user, and answering yes makes result false, so closing is allowed.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            var result = false;

            if (Project != null)
            {
                result = Project.IsDirty;
            }

            if (result)
            {
                result = !IoC.Get<ShellViewModel>()
                    .ShowQuestion("Unsaved Changes",
                    $"There are unsaved changes. Are you sure you want to close the current project?");
            }

            callback(!result);
        }

        public async Task OpenProject(string path)
        {
            // Only documents that are not IRemainOpenViewModel are closed; if closing is refused,
            // the open stops before touching recents or Project.
            if (!IoC.Get<ShellViewModel>().CloseAllDocuments(d => !(d is IRemainOpenViewModel))) { return; }

            UpdateRecents(path);

            // This assignment unloads the previous project before Load runs; a failed load then
            // sets Project to null.
            Project = IoC.Get<ProjectViewModel>();

            if (await Project.Load(path) == false)
            {
                Project = null;
            }
        }

        public async Task<bool> SaveProject(string path = null)
        {
            if (await Project.Save(path ?? Project.Path) == false)
            {
                return false;
            }

            UpdateRecents(path ?? Project.Path);

            if (!IoC.Get<ApplicationService>().IsPublishing)
            {
                IoC.Get<ApplicationRepositoryExplorerViewModel>().RefreshRepo();
            }

            return true;
        }

        public void Handle(ProjectProgressEventMessage message)
        {
            Progress = message.PercentComplete;
        }

        Task IHandle<ProjectProgressEventMessage>.HandleAsync(ProjectProgressEventMessage message, CancellationToken cancellationToken)
        {
            Handle(message);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Moves the path to the front of the recent list. Example: with ten entries and a new
        /// path, Remove finds nothing, index 9 is dropped, and the path is inserted at 0, leaving
        /// ten. An existing path is removed first, so it moves rather than duplicates.
        /// </summary>
        private void UpdateRecents(string lastProjectPath)
        {
            var recentProjects = Settings.Settings.RecentProjects.ToList();
            // Recent entries store the form produced by this TrimEnd call, while LastProject keeps
            // the path as given.
            var projectSavePath = lastProjectPath.TrimEnd(".kbproj", StringComparison.OrdinalIgnoreCase);

            recentProjects.Remove(projectSavePath);

            if (recentProjects.Count == 10)
            {
                recentProjects.RemoveAt(9);
            }

            recentProjects.Insert(0, projectSavePath);

            Settings.Settings.RecentProjects = recentProjects;
            Settings.Settings.LastProject = lastProjectPath;
        }
    }
}
