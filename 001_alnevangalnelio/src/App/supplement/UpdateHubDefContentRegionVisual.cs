using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefContentRegionVisual; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefContentRegionVisual : HubDefContentRegionVisual
    {
        public UpdateHubDefContentRegionVisual() : base("Update")
        {
        }

        public UpdateHubDefContentRegionVisual(PropertyCollection properties) : base(properties)
        {
        }
    }
}
