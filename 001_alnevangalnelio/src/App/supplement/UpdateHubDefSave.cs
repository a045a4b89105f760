using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefSave; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefSave : HubDefSave
    {
        public UpdateHubDefSave() : base("Update")
        {
        }

        public UpdateHubDefSave(PropertyCollection properties) : base(properties)
        {
        }
    }
}
