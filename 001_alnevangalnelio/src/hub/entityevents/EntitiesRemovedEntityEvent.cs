using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>EntitiesRemovedEntityEvent source entity event with condition and action.</summary>
    public class EntitiesRemovedEntityEvent : AttributeEntityEvent
    {
        /// <summary>Construct new instance of the expression.</summary>
        public EntitiesRemovedEntityEvent() : base(Names.EntitiesRemovedEntityEvent) { }
        /// <summary>Construct new instance of the expression with properties.</summary>
        public EntitiesRemovedEntityEvent(PropertyCollection properties) : base(properties) { }

        internal static class Names
        {
            /// <summary>
            /// Stored event name; renaming it breaks existing rule definitions.
            /// </summary>
            public const string EntitiesRemovedEntityEvent = "EntitiesRemoved";
        }
    }
}
