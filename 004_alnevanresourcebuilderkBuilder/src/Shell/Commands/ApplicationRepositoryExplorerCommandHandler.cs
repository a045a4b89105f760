/*
 * Opens the application repository explorer as a document in the Gemini shell, and only while a
 * username is stored in settings. Update recomputes Enabled from that setting each time the
 * framework refreshes the command. Execute resolves the explorer view model from the IoC container
 * and hands it to the shell.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;
using alnevan.resourcebuilder.kBuilder.State;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Settings;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandHandler]
	public class ApplicationRepositoryExplorerCommandHandler : CommandHandler<ApplicationRepositoryExplorerCommandDefinition>
	{
		private readonly Gemini.Framework.Services.IShell _shell;
		private readonly IWindowManager _windowManager;
		private readonly IProjectExplorer _projectExplorer;

		[ImportingConstructor]
		public ApplicationRepositoryExplorerCommandHandler(Gemini.Framework.Services.IShell shell, IProjectExplorer projectExplorer, IWindowManager windowManager, IEventAggregator eventAggregator)
		{
			_shell = shell;
			_windowManager = windowManager;
			_projectExplorer = projectExplorer;
        }

        public override void Update(Command command)
        {
            // A null or empty username disables the command, so its menu item and shortcut stay
            // unavailable until a user is known.
            command.Enabled = !string.IsNullOrEmpty(Settings.Settings.Username);
            
			base.Update(command);
        }

		public override Task<bool> Execute(Command command)
		{
			// Resolving through IoC rather than constructing lets the container supply the view
			// model's own imports.
			var appRepo = IoC.Get<ApplicationRepositoryExplorerViewModel>();

			_shell.OpenDocument(appRepo);

			return Gemini.Framework.Threading.TaskUtility.Completed;
		}
	}
}
