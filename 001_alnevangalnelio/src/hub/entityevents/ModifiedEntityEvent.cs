using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// A Target that voices an EntityEvent when the entity is modified.
    /// </summary>
    public class ModifiedEntityEvent : AttributeEntityEvent
    {
        /// <summary>
        /// Initializes a ModifiedEntityEvent to default values
        /// </summary>
        public ModifiedEntityEvent() : base(Names.ModifiedEntityEvent) {}

        /// <summary>
        /// Create a ModifiedEntityEvent from the given properties
        /// </summary>
        /// <param name="properties">The properties to use for this ModifiedEntityEvent</param>
        public ModifiedEntityEvent(PropertyCollection properties) : base(properties) {}

        internal static class Names
        {
            /// <summary>
            /// Must match the "Modified" case in SourceEntityEventCollection so deserialized events
            /// come back as this type.
            /// </summary>
            public const string ModifiedEntityEvent = "Modified";
        }
    }
}
