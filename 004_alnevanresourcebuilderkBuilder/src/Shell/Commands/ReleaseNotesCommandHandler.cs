/*
 * Handles the release notes command by showing a release notes view model as a modal dialog
 * through the window manager. Handlers that fetch their view model from IoC work differently: this
 * one constructs the view model with new on every run, so each opening starts from a fresh
 * instance.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandHandler]
    public class ReleaseNotesCommandHandler : CommandHandler<ReleaseNotesCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public ReleaseNotesCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }
        public override Task<bool> Execute(Command command)
        {
            // Update is not overridden, so the base handler decides whether the command is
            // enabled.
            _windowManager.ShowDialog(new ReleaseNotesViewModel());
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
