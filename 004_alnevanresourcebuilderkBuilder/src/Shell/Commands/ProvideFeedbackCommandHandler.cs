/*
 * Handles the Provide Feedback command. Update enables it only while a username is set in the
 * static settings. Execute creates a fresh feedback view model and passes it to the shell's input
 * prompt, together with the title, the field label and a message stating that feedback is
 * required.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell.Feedback;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandHandler]
    public class ProvideFeedbackCommandHandler : CommandHandler<ProvideFeedbackCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public ProvideFeedbackCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager, IEventAggregator eventAggregator)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }
        public override void Update(Command command)
        {
            // This is re-evaluated on each Update, so setting or clearing Settings.Username
            // switches the command on or off. A null username and an empty one both disable it.
            command.Enabled = !string.IsNullOrEmpty(Settings.Settings.Username);
            base.Update(command);
        }
        public override Task<bool> Execute(Command command)
        {
            // A new view model is created on every execution, so no entered text from an earlier
            // prompt carries over.
            ProvideFeedbackViewModel feedbackViewModel = new ProvideFeedbackViewModel();
            // Execute returns right after this call. Any handling of the entered text therefore
            // happens through the shell and the feedback view model, not in this handler.
            _shell.ShowInput("Provide Feedback", "Feedback:", "A feedback message is required.", null, feedbackViewModel, null);
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
