/*
 * Declares the Live Entity view command, plus a handler that opens the LiveEntityViewModel tool
 * pane through the shell. Execution finishes synchronously and returns the shared completed task.
 */
using Gemini.Framework.Commands;


using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class ViewLiveEntityCommandDefinition : CommandDefinition
    {
        public const string CommandName = "View.LiveEntity";

        public override string Name => CommandName;

        public override string Text => "Live Entity";

        public override string ToolTip => "Live Entity";
    }

    [CommandHandler]
    public class ViewLiveEntityCommandHandler : Core.CommandHandler<ViewLiveEntityCommandDefinition>
    {
        private readonly Gemini.Framework.Services.IShell _shell;

        [System.ComponentModel.Composition.ImportingConstructor]
        public ViewLiveEntityCommandHandler(Gemini.Framework.Services.IShell shell)
        {
            _shell = shell;
        }

        public override System.Threading.Tasks.Task<bool> Execute(Command command)
        {
            // The tool is requested by type, so the shell supplies the instance rather than this
            // handler creating one.
            _shell.ShowTool<LiveEntity.LiveEntityViewModel>();
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
