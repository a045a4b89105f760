using System;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// An EntityEvent that publishes existing EntityEvents to targets.
    /// </summary>
    public abstract class TargetEntityEvent : Propertied
    {
        /// <summary>
        /// Initializes an EntityEvent to default values
        /// </summary>
        public TargetEntityEvent(string name) : base(name) {}

        /// <summary>
        /// Constructor for TargetEntityEvent.
        /// </summary>
        /// <param name="properties">The PropertyCollection to use when creating this TargetEntityEvent</param>
        public TargetEntityEvent(PropertyCollection properties) : base(properties) {}

        /// <summary>
        /// Overridden with no change in behaviour; equality is whatever Propertied defines.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
