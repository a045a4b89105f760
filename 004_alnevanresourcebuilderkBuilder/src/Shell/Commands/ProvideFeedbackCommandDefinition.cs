/*
 * Declares the Provide Feedback command, named File.ProvideFeedback, with its label, tooltip and
 * icon. KeyGesture is overridden to null, so the command has no keyboard shortcut.
 */
using System;
using System.Windows.Input;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class ProvideFeedbackCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.ProvideFeedback";
        public override string Name => CommandName;
        public override string Text => "Provide Feedback";
        public override String ToolTip => "Provide Feedback";
        public override Uri IconSource => ImageSourceHelper.GetResource("Feedback.png");
        public override KeyGesture KeyGesture => null;
    }
}
