using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefViewDefVisual; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefViewDefVisual : HubDefViewDefVisual
    {
        public UpdateHubDefViewDefVisual() : base("Update")
        {
        }

        public UpdateHubDefViewDefVisual(PropertyCollection properties) : base(properties)
        {
        }
    }
}
