/*
 * Defines the Close Project command's lookup name, caption, tooltip and icon, with no keyboard
 * shortcut. MenuDefinitions places it fourth in the File new/open group.
 */
using Gemini.Framework.Commands;
using System.ComponentModel.Composition;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Shell;

using System;
using static kBuilder.App;
using alnevan.resourcebuilder.kBuilder.Credentials;
using Gemini.Framework.Threading;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class CloseProjectCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.CloseProject";

        public override string Name => CommandName;
        public override string Text => "Close Project";
        public override string ToolTip => "Close Project";
        public override Uri IconSource => ImageSourceHelper.GetResource("CloseProject.png");
        /// <summary>
        /// Null means no shortcut is registered for this command.
        /// </summary>
        public override System.Windows.Input.KeyGesture KeyGesture => null;
    }
}
