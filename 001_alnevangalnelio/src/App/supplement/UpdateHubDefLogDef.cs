using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefLogDef; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefLogDef : HubDefLogDef
    {
        public UpdateHubDefLogDef() : base("Update")
        {
        }

        public UpdateHubDefLogDef(PropertyCollection properties) : base(properties)
        {
        }
    }
}
