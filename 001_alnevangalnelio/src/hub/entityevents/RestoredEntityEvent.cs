using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// A Target that voices an EntityEvent when the entity is restored.
    /// </summary>
    public class RestoredEntityEvent : SourceEntityEvent
    {
        /// <summary>
        /// Initializes a RestoredEntityEvent to default values
        /// </summary>
        public RestoredEntityEvent() : base(Names.RestoredEntityEvent) {}

        /// <summary>
        /// Create a RestoredEntityEvent from the given properties
        /// </summary>
        /// <param name="properties">The properties to use for this RestoredEntityEvent</param>
        public RestoredEntityEvent(PropertyCollection properties) : base(properties) {}

        internal static class Names
        {
            /// <summary>
            /// Must match the "Restored" case in SourceEntityEventCollection so deserialized events
            /// come back as this type.
            /// </summary>
            public const string RestoredEntityEvent = "Restored";
        }
    }
}
