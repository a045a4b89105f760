/*
 * Opens the diagnostics event viewer as a shell document. Update only defers to the base
 * behaviour, so the command keeps the framework's default state.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell.Diagnostics;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandHandler]
	public class DiagnosticsCommandHandler : CommandHandler<DiagnosticsCommandDefinition>
	{
		private IShell _shell;

		[ImportingConstructor]
		public DiagnosticsCommandHandler(IShell shell)
		{
			_shell = shell;
        }

		public override void Update(Command command)
		{
			base.Update(command);
		}

		public override Task<bool> Execute(Command command)
		{
			// DiagnosticsViewModel is exported as non-shared. Each call therefore gets a fresh
			// instance with its own connection state.
			var documentationViewer = IoC.Get<DiagnosticsViewModel>();
			_shell.OpenDocument(documentationViewer);

			return Gemini.Framework.Threading.TaskUtility.Completed;
		}
	}
}
