/*
 * Lets the user pick a remote environment and opens a web document for it. Execute fetches the
 * user's environments from the shell's application service and preselects the one remembered in
 * settings. It then shows the selection prompt through the shell. On acceptance it stores the
 * choice back in settings before opening an AlnevanWebViewModel document.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Shell.Host.Web;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandHandler]
	public class AlnevanWebCommandHandler : CommandHandler<AlnevanWebCommandDefinition>
	{
		private readonly ShellViewModel _shell;
		private readonly IWindowManager _windowManager;
		private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
		public AlnevanWebCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
		{
			_shell = shell;
			_windowManager = windowManager;
			_projectExplorer = projectExplorer;
        }

		public override async Task<bool> Execute(Command command)
		{
			// Keeps the environment names except Local, sorted with the default string comparer;
			// for Prod, Local and Dev the list becomes Dev, Prod.
			var environments = (await _shell.ApplicationService.GetUserEnvironments()).Where(e => e.Name != "Local").Select(e => e.Name).OrderBy(s => s).ToArray();
            var selectEnvironment = new PromptSelectionViewModel<string>(environments);
            // The remembered environment is reused only if it is still in the list. A remembered
            // QA with the list above preselects Dev instead, and an empty list leaves the
            // selection null.
            if (!string.IsNullOrEmpty(Settings.Settings.LastHostEnvironment) && environments.Contains(Settings.Settings.LastHostEnvironment))
            {
                selectEnvironment.SelectedItem = Settings.Settings.LastHostEnvironment;
            }
            else
            {
                selectEnvironment.SelectedItem = environments.FirstOrDefault();
            }
            _shell.ShowInput("Launch Alnevan", "Environment:", "Environment required.", null,
                 selectEnvironment);
            if (selectEnvironment.Accepted)
            {
                // Saving the choice before opening makes it the preselected environment next time.
                Settings.Settings.LastHostEnvironment = selectEnvironment.SelectedItem.ToString();

                var alnevanWeb = new AlnevanWebViewModel(selectEnvironment.SelectedItem);
                _shell.OpenDocument(alnevanWeb);
            }

            // True is returned whether or not the prompt was accepted.
            return true;
        }
    }
}
