using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// A collection of EntityEvent objects.
    /// </summary>
    public class SourceEntityEventCollection : PropertiedCollection<SourceEntityEvent>
    {
        /// <summary>
        /// Initializes a EntityEventCollection with default values for the underlying EntityEvent objects.
        /// </summary>
        public SourceEntityEventCollection(string name) : base(name, createEntityEvent) { }

        /// <summary>
        /// Initializes an EntityEventCollection with default values for the underlying EntityEvent objects.
        /// </summary>
        public SourceEntityEventCollection(PropertyCollection properties) : base(properties, createEntityEvent) { }

        /// <summary>
        /// The property name selects the concrete event type; an unknown name yields null, so new
        /// event types must be added here.
        /// </summary>
        private static SourceEntityEvent createEntityEvent(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "EntitiesRemoved":
                    return new EntitiesRemovedEntityEvent(properties);

                case "EntitiesAdded":
                    return new EntitiesAddedEntityEvent(properties);

                case "EntitiesModified":
                    return new EntitiesModifiedEntityEvent(properties);

                case "Modified":
                    return new ModifiedEntityEvent(properties);

                case "Deleted":
                    return new DeletedEntityEvent(properties);

                case "Restored":
                    return new RestoredEntityEvent(properties);

                case "Defaulted":
                    return new DefaultedEntityEvent(properties);
            }

            return null;
        }
    }
}
