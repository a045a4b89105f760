/*
 * Saves the open project and asks for a file name when the project has no path yet. The command is
 * enabled only for a project with unsaved changes, so Execute relies on a project being open.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using alnevan.resourcebuilder.kBuilder.Core;
using Microsoft.Win32;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands {
    [CommandHandler]
    public class SaveProjectCommandHandler : CommandHandler<SaveProjectCommandDefinition> {
        private readonly IShell _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public SaveProjectCommandHandler(IShell shell, IProjectExplorer projectExplorer, IWindowManager windowManager) {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override void Update(Command command) {
            command.Enabled = _projectExplorer.Project != null && _projectExplorer.Project.IsDirty;
            base.Update(command);
        }

        public override Task<bool> Execute(Command command) {
            // A project without a path gets a save dialog that offers .kbproj files and starts
            // from the project name.
            if(string.IsNullOrEmpty(_projectExplorer.Project.Path)) {
                var dialog = new SaveFileDialog();
                dialog.Filter = "kBuilder Project (*.kbproj)|*.kbproj";
                dialog.FileName = _projectExplorer.Project.Name;
                // ShowDialog returns a nullable bool, so any result other than true ends the
                // command with false.
                if(dialog.ShowDialog() != true)
                    return Task.FromResult(false);
                return _projectExplorer.SaveProject(dialog.FileName);
            }
            // When a path is already set, null is passed in place of a file name.
            return _projectExplorer.SaveProject(null);
        }
    }
}
