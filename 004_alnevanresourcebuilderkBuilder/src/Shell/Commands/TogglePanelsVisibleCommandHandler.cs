/*
 * Handles the tool panel toggle. The command's Checked flag is the only stored state, and Checked
 * true means the tools are hidden. Each Execute flips the flag, tells the shell whether tools
 * should be visible and sets the tooltip to describe the next action.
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
    public class TogglePanelsVisibleCommandHandler : CommandHandler<TogglePanelsVisibleCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public TogglePanelsVisibleCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }
        public override Task<bool> Execute(Command command)
        {
            // Example: starting unchecked, value becomes true and the shell receives false, hiding
            // the tools. The tooltip then becomes Show Tools and Checked is set true. The next run
            // reverses each step.
            var value = !command.Checked;
            _shell.ToggleToolsVisible(!value);
            if(value)
                command.ToolTip = "Show Tools";
            else
                command.ToolTip = "Hide Tools";
            // Checked must stay in step with the shell call above, because the next toggle reads
            // it to choose the direction.
            command.Checked = value;
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
