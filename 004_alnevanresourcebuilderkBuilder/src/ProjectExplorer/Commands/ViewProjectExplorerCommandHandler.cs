/*
 * Handles the command that shows the project explorer by asking the shell to show the explorer
 * tool. It then returns an already finished task, since there is nothing to wait for.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands {
    [CommandHandler]
    public class ViewProjectExplorerCommandHandler : CommandHandler<ViewProjectExplorerCommandDefinition> {
        private readonly IShell _shell;

        [ImportingConstructor]
        public ViewProjectExplorerCommandHandler(IShell shell) {
            _shell = shell;
        }

        public override Task<bool> Execute(Command command) {
            _shell.ShowTool<IProjectExplorer>();
            return TaskUtility.Completed;
        }
    }
}
