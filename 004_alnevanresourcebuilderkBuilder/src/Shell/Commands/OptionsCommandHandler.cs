/*
 * Handles the Options command. Run resolves the settings view model from the IoC container and
 * shows it as a modal dialog through the injected window manager.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Modules.Settings.ViewModels;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandHandler]
    public class OptionsCommandHandler : CommandHandlerBase<OptionsCommandDefinition>
    {
        private readonly IWindowManager _windowManager;
        [ImportingConstructor]
        public OptionsCommandHandler(IWindowManager windowManager)
        {
            _windowManager = windowManager;
        }

        public override Task<bool> Run(Command command)
        {
            // ShowDialog is modal, so the completed task below is returned only after the settings
            // dialog closes.
            _windowManager.ShowDialog(IoC.Get<SettingsViewModel>());
            return Gemini.Framework.Threading.TaskUtility.Completed;
        }
    }
}
