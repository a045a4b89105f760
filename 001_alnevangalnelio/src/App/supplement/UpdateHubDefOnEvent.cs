using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefOnEvent; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefOnEvent : HubDefOnEvent
    {
        public UpdateHubDefOnEvent() : base("Update")
        {
        }

        public UpdateHubDefOnEvent(PropertyCollection properties) : base(properties)
        {
        }
    }
}
