/*
 * Runs an update check through the imported UpdateService when Help.CheckUpdates is invoked.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Services;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandHandler]
    public class CheckUpdatesCommandHandler : CommandHandler<CheckUpdatesCommandDefinition>
    {
        private readonly UpdateService _updateService;

        [ImportingConstructor]
        public CheckUpdatesCommandHandler(UpdateService updateService)
        {
            _updateService = updateService;
        }

        public override void Update(Command command)
        {
            // Availability follows the static UpdateService.CheckForUpdates flag, which is read
            // again on every refresh of the command.
            command.Enabled = UpdateService.CheckForUpdates;
            base.Update(command);
        }

        public override async Task<bool> Execute(Command command)
        {
            // Execute waits for the whole check to finish before reporting true.
            await _updateService.CheckUpdates();
            return true;
        }
    }
}
