using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>Defaulted source entity event with condition and action.</summary>
    public class DefaultedEntityEvent : AttributeEntityEvent
    {
        /// <summary>Construct new instance of the expression.</summary>
        public DefaultedEntityEvent() : base(Names.DefaultedEntityEvent) { }
        /// <summary>Construct new instance of the expression with properties.</summary>
        public DefaultedEntityEvent(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// This name is the event's identity in stored properties, so changing it breaks existing
        /// rules.
        /// </summary>
        internal static class Names
        {
            public const string DefaultedEntityEvent = "Defaulted";
        }
    }
}
