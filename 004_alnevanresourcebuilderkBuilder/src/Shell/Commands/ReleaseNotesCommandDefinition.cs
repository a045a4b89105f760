/*
 * Declares the What's New command, named Help.ReleaseNotes. It has a menu label with W as access
 * key, a tooltip, an icon from the image helper and no keyboard shortcut.
 */
using System;
using System.Windows.Input;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class ReleaseNotesCommandDefinition : CommandDefinition
    {
        public const string CommandName = "Help.ReleaseNotes";
        public override string Name => CommandName;
        public override string Text => "_What's New";
        public override String ToolTip => "What's New";
        public override Uri IconSource => ImageSourceHelper.GetResource("ReleaseNotes.png");
        public override KeyGesture KeyGesture => null;
    }
}
