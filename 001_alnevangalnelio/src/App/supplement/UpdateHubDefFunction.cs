using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefFunction; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefFunction : HubDefFunction
    {
        public UpdateHubDefFunction() : base("Update")
        {
        }

        public UpdateHubDefFunction(PropertyCollection properties) : base(properties)
        {
        }
    }
}
