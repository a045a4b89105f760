/*
 * Opens the documentation viewer in the Gemini shell when File.DocumentationViewer is invoked. The
 * importing constructor takes the shell, project explorer, window manager and an event aggregator.
 * Update defers to the base class.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Shell.DocumentationViewer;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandHandler]
	public class DocumentationViewerCommandHandler : CommandHandler<DocumentationViewerCommandDefinition>
	{
		private readonly Gemini.Framework.Services.IShell _shell;
		private readonly IWindowManager _windowManager;
		private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
		public DocumentationViewerCommandHandler(
            Gemini.Framework.Services.IShell shell, 
            IProjectExplorer projectExplorer, 
            IWindowManager windowManager, 
            IEventAggregator eventAggregator)
		{
			_shell = shell;
			_windowManager = windowManager;
			_projectExplorer = projectExplorer;
        }

        public override void Update(Command command)
        {
			base.Update(command);
        }

		public override Task<bool> Execute(Command command)
		{
			// The view model is resolved from the IoC container rather than constructed, so its
			// export settings decide which instance is returned. Its own activation loads the
			// documentation list.
			var documentationViewer = IoC.Get<DocumentationViewerViewModel>();
			_shell.OpenDocument(documentationViewer);

			return Gemini.Framework.Threading.TaskUtility.Completed;
		}
	}
}
