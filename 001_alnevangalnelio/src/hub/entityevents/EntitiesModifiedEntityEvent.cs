using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>EntitiesModifiedEntityEvent source entity event with condition and action.</summary>
    public class EntitiesModifiedEntityEvent : AttributeEntityEvent
    {
        /// <summary>Construct new instance of the expression.</summary>
        public EntitiesModifiedEntityEvent() : base(Names.EntitiesModifiedEntityEvent) { }
        /// <summary>Construct new instance of the expression with properties.</summary>
        public EntitiesModifiedEntityEvent(PropertyCollection properties) : base(properties) { }

        internal static class Names
        {
            /// <summary>
            /// Stored event name; renaming it breaks existing rule definitions.
            /// </summary>
            public const string EntitiesModifiedEntityEvent = "EntitiesModified";
        }
    }
}
