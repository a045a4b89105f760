using System;
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// An EntityEvent.
    /// </summary>
    public class SourceEntityEvent : Propertied
    {
        /// <summary>
        /// Initializes an EntityEvent to default values
        /// </summary>
        public SourceEntityEvent(string name) : base(name) {}

        /// <summary>
        /// Constructor for SourceEntityEvent.
        /// </summary>
        /// <param name="properties">The PropertyCollection to use when creating this SourceEntityEvent</param>
        public SourceEntityEvent(PropertyCollection properties) : base(properties) {}

        /// <summary>
        /// Gets/Sets the name of the TargetEntityEvent.
        /// Typically intended to provide meaningful correspondence between multiple TargetEntityEvent's and SourceEntityEvent's.
        /// </summary>
        /// <returns>The name of the event</returns>
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Provides a name for the SourceEntityEvent.
        /// </summary>
        /// <param name="name">A name for the underlying entityevent</param>
        /// <returns>The SourceEntityEvent with the provided name</returns>
        public SourceEntityEvent Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Returns the flag indicating whether or not to track attribute changes.
        /// </summary>
        public bool TrackAttributes()
        {
            // A missing TrackAttributes property reads as false, so tracking is opt-in.
            return Properties.BoolOrDefault(Names.TrackAttributes, false).GetValueOrDefault();
        }

        /// <summary>
        /// Sets the flag indicating whether or not to track attribute changes.
        /// </summary>
        /// <param name="track">If true, track attribute changes.</param>
        public SourceEntityEvent TrackAttributes(bool track)
        {
            Properties.Bool(Names.TrackAttributes, track);
            return this;
        }

        /// <summary>
        /// Protected so derived events share the same property keys; changing a value breaks
        /// reading stored events.
        /// </summary>
        protected static class Names
        {
            public const string EntityEvent = "EntityEvent";
            public const string Name = "Name";
            public const string TrackAttributes = "TrackAttributes";
        }
    }
}
