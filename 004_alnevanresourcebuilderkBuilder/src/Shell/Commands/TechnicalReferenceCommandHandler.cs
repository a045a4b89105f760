/*
 * Handles the Technical Reference command. Execute resolves the reference view model from the IoC
 * container and opens it as a document in the shell. Whether repeated runs reuse one view model or
 * get new ones depends on how the container exports it, because the handler keeps no reference to
 * it.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Shell.TechnicalReference;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandHandler]
    public class TechnicalReferenceCommandHandler : CommandHandler<TechnicalReferenceCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public TechnicalReferenceCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }
        public override Task<bool> Execute(Command command)
        {
            // The view model is resolved at execution time and not injected, so it is only created
            // or fetched when the user actually runs the command.
            TechnicalReferenceViewModel trViewModel = IoC.Get<TechnicalReferenceViewModel>();
            _shell.OpenDocument(trViewModel);
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
