/*
 * Fills a menu list with one entry per recently opened project and opens the chosen one. Populate
 * reads the recent list from settings and adds a command whose Text is the stored entry; Run
 * rebuilds the file name from that Text. If the file for an entry is gone, the entry is reported
 * and removed from settings. Otherwise the explorer is asked whether the current project can
 * close, then the file is opened and the explorer tool is shown.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class RecentProjectsCommandDefinition : CommandListDefinition
    {
        public const string CommandName = "File.RecentProjects";

        public override string Name
        {
            get { return CommandName; }
        }
    }

    [CommandHandler]
    public class RecentProjectsCommandHandler : ICommandListHandler<RecentProjectsCommandDefinition>
    {
        private readonly IShell _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public RecentProjectsCommandHandler(IShell shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public void Populate(Command command, List<Command> commands)
        {
            // With no recent list stored, the menu gets no entries.
            if (Settings.Settings.RecentProjects == null)
            {
                return;
            }

            foreach (var project in Settings.Settings.RecentProjects)
            {
                commands.Add(new Command(command.CommandDefinition) { Text = project });
            }
        }

        public async Task<bool> Run(Command command)
        {
            var shellViewModel = IoC.Get<ShellViewModel>();
            // Entries are stored without the extension: an entry Projects\Demo becomes
            // Projects\Demo.kbproj.
            var fileName = command.Text + ".kbproj";
            if (!File.Exists(fileName))
            {
                shellViewModel.ShowError("Project file no longer exists.");
                // The list is copied, edited and assigned back to the setting; Remove drops only
                // the first entry equal to the Text. Returning false leaves the current project
                // open.
                var projects = Settings.Settings.RecentProjects.ToList();
                projects.Remove(command.Text);
                Settings.Settings.RecentProjects = projects;
                return false;
            }

            var canClose = true;
            _projectExplorer.CanClose(result => canClose = result);
            if (canClose)
            {
                using (new TreeItemSelectedContext())
                {
                    await _projectExplorer.OpenProject(fileName);
                }

                _shell.ShowTool<IProjectExplorer>();
            }

            return await TaskUtility.Completed;
        }
    }
}
