using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefCommand; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefCommand : HubDefCommand
    {
        public UpdateHubDefCommand() : base("Update")
        {
        }

        public UpdateHubDefCommand(PropertyCollection properties) : base(properties)
        {
        }
    }
}
