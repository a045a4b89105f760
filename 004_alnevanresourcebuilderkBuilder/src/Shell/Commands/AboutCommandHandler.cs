/*
 * Handles Help.About by showing the About dialog modally through the Caliburn window manager. The
 * shell, project explorer and window manager all arrive through the MEF importing constructor.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandHandler]
	public class AboutCommandHandler : CommandHandler<AboutCommandDefinition>
	{
		private readonly ShellViewModel _shell;
		private readonly IWindowManager _windowManager;
		private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
		public AboutCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
		{
			_shell = shell;
			_windowManager = windowManager;
			_projectExplorer = projectExplorer;
        }

		public override Task<bool> Execute(Command command)
		{
			// Execute does no asynchronous work of its own and returns the framework's already
			// completed task once the dialog call returns.
			_windowManager.ShowDialog(new AboutViewModel());
			return Gemini.Framework.Threading.TaskUtility.Completed;
		}
	}
}
