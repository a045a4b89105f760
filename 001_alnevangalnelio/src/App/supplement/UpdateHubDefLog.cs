using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefLog; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefLog : HubDefLog
    {
        public UpdateHubDefLog() : base("Update")
        {
        }

        public UpdateHubDefLog(PropertyCollection properties) : base(properties)
        {
        }
    }
}
