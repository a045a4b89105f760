/*
 * Declares the Options command for the Gemini command system: its registered name, a menu label
 * with O as access key, a tooltip and an icon resolved through the image helper.
 */
using System;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class OptionsCommandDefinition : CommandDefinition
    {
        /// <summary>
        /// The constant lets handlers and menus refer to the command by name without an instance.
        /// </summary>
        public const string CommandName = "Tools.Options";
        public override string Name => CommandName;
        public override string Text => "_Options";
        public override String ToolTip => "Options";
        public override Uri IconSource => ImageSourceHelper.GetResource("Options.png");
    }
}
