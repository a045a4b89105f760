using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefViewDef; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefViewDef : HubDefViewDef
    {
        public UpdateHubDefViewDef() : base("Update")
        {
        }

        public UpdateHubDefViewDef(PropertyCollection properties) : base(properties)
        {
        }
    }
}
