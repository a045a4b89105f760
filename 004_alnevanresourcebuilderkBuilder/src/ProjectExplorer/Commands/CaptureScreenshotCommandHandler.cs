/*
 * Declares the Capture Screenshot command, bound to F12, together with its handler. The handler
 * asks the shell to refresh its commands whenever the active document changes. Update sets the
 * command visible, and Execute completes at once with the shared completed task.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Threading;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Shell;

using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class CaptureScreenshotCommandDefinition : CommandDefinition
    {
        /// <summary>
        /// Name returns this constant, so other code can refer to the command through the constant.
        /// </summary>
        public const string CommandName = "View.CaptureScreenshot";

        public override string Name => CommandName;
        public override string Text => "Capture Screenshot";
        public override string ToolTip => "Capture Screenshot";
        public override Uri IconSource => ImageSourceHelper.GetResource("Image.png");

        /// <summary>
        /// A new KeyGesture object is built on each read of this property.
        /// </summary>
        public override System.Windows.Input.KeyGesture KeyGesture
            => new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F12);
    }

    [CommandHandler]
    public class CaptureScreenshotCommandHandler : Core.CommandHandler<CaptureScreenshotCommandDefinition>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ShellViewModel _shell;

        [ImportingConstructor]
        public CaptureScreenshotCommandHandler(ShellViewModel shell, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _shell = shell;
            _shell.ActiveDocumentChanged += ShellActiveDocumentChanged;
        }

        public override async Task<bool> Execute(Command command)
        {
            return await TaskUtility.Completed;
        }

        public override void Update(Command command)
        {
            // visibility starts false, so Visible is set to true.
            var visibility =
                false;

            command.Visible = !visibility;
        }

        private void ShellActiveDocumentChanged(object sender, EventArgs e)
        {
            _shell.RefreshCommands();
        }
    }
}
