/*
 * Connects the navigate-selection-back command to the shell view model. The framework calls Update
 * to enable or disable the command from the shell's CanNavigateSelectionBack flag. Execute asks
 * the shell to navigate the selection back and finishes at once.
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
    public class NavigateSelectionBackCommandHandler : CommandHandler<NavigateSelectionBackCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        /// <summary>
        /// MEF supplies these services when it composes the handler, and the handler keeps them for
        /// its lifetime.
        /// </summary>
        [ImportingConstructor]
        public NavigateSelectionBackCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }
        public override void Update(Command command)
        {
            // Enabled is recomputed on each Update call, so it follows the shell's current
            // navigation state and is not fixed at construction.
            command.Enabled = _shell.CanNavigateSelectionBack;
            base.Update(command);
        }
        public override Task<bool> Execute(Command command)
        {
            _shell.NavigateSelectionBack();
            // The work runs synchronously, so an already completed task is returned and nothing is
            // awaited.
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
