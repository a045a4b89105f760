/*
 * Closes the currently loaded project once the project explorer agrees to let it go. Update keeps
 * the command enabled only while a project is loaded. Execute asks the explorer through a callback
 * and, if allowed, drops the remembered last project, unloads the project, clears the shell's
 * selection history and brings the explorer tool to the front.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandHandler]
    public class CloseProjectCommandHandler : CommandHandler<CloseProjectCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public CloseProjectCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer,
            IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override void Update(Command command)
        {
            command.Enabled = _projectExplorer.Project != null;

            base.Update(command);
        }

        public override Task<bool> Execute(Command command)
        {
            // Starts as true and is read as soon as CanClose returns, so closing is blocked only
            // when the callback runs before that return and passes false.
            var canClose = true;
            _projectExplorer.CanClose(result => canClose = result);
            if (canClose)
            {
                Settings.Settings.LastProject = null;
                _projectExplorer.Project = null;
                _shell.ClearSelectionHistory();
                _shell.ShowTool<IProjectExplorer>();
            }

            return TaskUtility.Completed;
        }
    }
}
