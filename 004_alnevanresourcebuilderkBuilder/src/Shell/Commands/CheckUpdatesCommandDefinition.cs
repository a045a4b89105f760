/*
 * Declares the Help.CheckUpdates command: its identifier, menu text with C as access key, a
 * tooltip, no icon override, and no keyboard shortcut because the gesture is null.
 */
using Gemini.Framework.Commands;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class CheckUpdatesCommandDefinition : CommandDefinition
    {
        public const string CommandName = "Help.CheckUpdates";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "_Check for Updates"; }
        }

        public override string ToolTip
        {
            get { return "Check for Updates"; }
        }

        public override KeyGesture KeyGesture
        {
            get { return null; }
        }
    }
}
