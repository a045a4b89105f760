/*
 * Declares the command that shows or hides the tool panels, named View.TogglePanelsVisible and
 * bound to Ctrl+3. Its label and tooltip start as Hide Tools; the handler later changes the
 * tooltip.
 */
using System;
using System.Windows.Input;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class TogglePanelsVisibleCommandDefinition : CommandDefinition
    {
        public const string CommandName = "View.TogglePanelsVisible";
        public override string Name => CommandName;
        public override string Text => "_Hide Tools";
        public override String ToolTip => "Hide Tools";
        public override Uri IconSource => ImageSourceHelper.GetResource("Toolbox.png");
        /// <summary>
        /// Key.D3 is the top-row 3 key, so NumPad3 with Ctrl is a different gesture and does not
        /// trigger this.
        /// </summary>
        public override KeyGesture KeyGesture => new KeyGesture(Key.D3, ModifierKeys.Control);
    }
}
