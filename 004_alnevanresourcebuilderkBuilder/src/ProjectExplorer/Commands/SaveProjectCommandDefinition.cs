/*
 * Describes the Save Project command for menus and toolbars: its registered name, its text with S
 * as the access key, its tooltip, its icon and the Ctrl+S shortcut. It carries no behaviour of its
 * own; running the command depends on a handler registered for this definition.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class SaveProjectCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.SaveProject";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "_Save Project"; }
        }

        public override string ToolTip
        {
            get { return "Save Project"; }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("SaveProject.png"); }
        }

        public override KeyGesture KeyGesture
        {
            get
            {
                return new KeyGesture(Key.S, ModifierKeys.Control);
            }
        }
    }
}
