using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefContentRegion; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefContentRegion : HubDefContentRegion
    {
        public UpdateHubDefContentRegion() : base("Update")
        {
        }

        public UpdateHubDefContentRegion(PropertyCollection properties) : base(properties)
        {
        }
    }
}
