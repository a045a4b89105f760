using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefStep; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefStep : HubDefStep
    {
        public UpdateHubDefStep() : base("Update")
        {
        }

        public UpdateHubDefStep(PropertyCollection properties) : base(properties)
        {
        }
    }
}
