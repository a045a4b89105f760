using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>Deleted source entity event with condition and action.</summary>
    public class DeletedEntityEvent : SourceEntityEvent
    {
        /// <summary>Construct new instance of the expression.</summary>
        public DeletedEntityEvent() : base(DeletedEntityEvent.Names.DeletedEntityEvent) { }
        /// <summary>Construct new instance of the expression with properties.</summary>
        public DeletedEntityEvent(PropertyCollection properties) : base(properties) { }

        internal static class Names
        {
            /// <summary>
            /// Stored event name; existing rules refer to "Deleted".
            /// </summary>
            public const string DeletedEntityEvent = "Deleted";
        }
    }
}
