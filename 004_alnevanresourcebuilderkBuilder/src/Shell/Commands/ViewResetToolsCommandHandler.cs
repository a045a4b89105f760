/*
 * Handles the reset tools command. It first asks the Gemini shell to reset its tool layout, then
 * calls Module.OrderDefaultTools.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandHandler]
    public class ViewResetToolsCommandHandler : CommandHandler<ViewResetToolsCommandDefinition>
    {
        private readonly IShell _shell;

        [ImportingConstructor]
        public ViewResetToolsCommandHandler(IShell shell)
        {
            _shell = shell;
        }

        public override Task<bool> Execute(Command command)
        {
            _shell.ResetToolsLayout();
            // This runs after the shell reset, so the ordering it applies lands on the freshly
            // reset layout.
            Module.OrderDefaultTools();
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
