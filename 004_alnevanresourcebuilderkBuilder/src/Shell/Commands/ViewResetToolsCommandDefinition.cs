/*
 * Declares the Reset Tools Layout command, named View.ResetTools. It sets no icon or gesture
 * override, so both come from the base CommandDefinition.
 */
using Gemini.Framework.Commands;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class ViewResetToolsCommandDefinition : CommandDefinition
    {
        public const string CommandName = "View.ResetTools";
        public override string Name => CommandName;
        public override string Text => "_Reset Tools Layout";
        public override string ToolTip => "Reset Tools Layout";
    }
}
