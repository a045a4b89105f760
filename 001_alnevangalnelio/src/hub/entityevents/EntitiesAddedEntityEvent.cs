using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>EntitiesAddedEntityEvent source entity event with condition and action.</summary>
    public class EntitiesAddedEntityEvent : AttributeEntityEvent
    {
        /// <summary>Construct new instance of the expression.</summary>
        public EntitiesAddedEntityEvent() : base(Names.EntitiesAddedEntityEvent) { }
        /// <summary>Construct new instance of the expression with properties.</summary>
        public EntitiesAddedEntityEvent(PropertyCollection properties) : base(properties) { }

        internal static class Names
        {
            /// <summary>
            /// Stored event name; renaming it breaks existing rule definitions.
            /// </summary>
            public const string EntitiesAddedEntityEvent = "EntitiesAdded";
        }
    }
}
