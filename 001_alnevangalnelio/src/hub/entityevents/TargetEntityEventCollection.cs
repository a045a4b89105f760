using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// A collection of EntityEvent objects that are published on a send.
    /// </summary>
    public class TargetEntityEventCollection : PropertiedCollection<TargetEntityEvent>
    {
        /// <summary>
        /// Initializes a EntityEventCollection with default values for the underlying EntityEvent objects.
        /// </summary>
        public TargetEntityEventCollection(string name) : base(name, createTargetEntityEvent) { }

        /// <summary>
        /// Initializes an EntityEventCollection with default values for the underlying EntityEvent objects.
        /// </summary>
        public TargetEntityEventCollection(PropertyCollection properties) : base(properties, createTargetEntityEvent) { }

        /// <summary>
        /// Only "Hub" is recognised; any other target name yields null.
        /// </summary>
        private static TargetEntityEvent createTargetEntityEvent(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Hub":
                    return new HubEntityEvent(properties);
            }

            return null;
        }
    }
}
