using System;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// Used to send EntityEvent objects to targets.
    /// </summary>
    public class TargetEvent : TargetEntityEvent
    {
        /// <summary>
        /// Initializes a TargetEvent to default values
        /// </summary>
        public TargetEvent() : base(Names.Event) {}
 
        /// <summary>
        /// Constructor for TargetEvent.
        /// </summary>
        /// <param name="properties">The PropertyCollection to use when creating this TargetEvent</param>
        public TargetEvent(PropertyCollection properties) : base(properties) {}

        /// <summary>
        /// Gets/Sets the name of the variable containing the entities that were added for EntitiesModified events.
        /// </summary>
        /// <returns>The variable containing the entities that were added</returns>
        public string AddedEntitiesVariable()
        {
            return Properties.String(Names.AddedEntitiesVariable);
        }

        /// <summary>
        /// Provides the name of the variable containing the entities that were added for EntitiesModified events.
        /// </summary>
        /// <param name="variable">The variable containing the entities that were added</param>
        /// <returns>The TargetEvent instance</returns>
        public TargetEvent AddedEntitiesVariable(string variable)
        {
            Properties.String(Names.AddedEntitiesVariable, variable);
            return this;
        }

        /// <summary>
        /// Gets/Sets the name of the variable containing the entities that were deleted for EntitiesModified events.
        /// </summary>
        /// <returns>The variable containing the entities that were deleted</returns>
        public string DeletedEntitiesVariable()
        {
            return Properties.String(Names.DeletedEntitiesVariable);
        }

        /// <summary>
        /// Provides the name of the variable containing the entities that were deleted for EntitiesModified events.
        /// </summary>
        /// <param name="variable">The variable containing the entities that were deleted</param>
        /// <returns>The TargetEvent instance</returns>
        public TargetEvent DeletedEntitiesVariable(string variable)
        {
            Properties.String(Names.DeletedEntitiesVariable, variable);
            return this;
        }

        /// <summary>
        /// Gets/Sets the name of the variable containing the entities that were updated for EntitiesModified events.
        /// </summary>
        /// <returns>The variable containing the entities that were updated</returns>
        public string UpdatedEntitiesVariable()
        {
            return Properties.String(Names.UpdatedEntitiesVariable);
        }

        /// <summary>
        /// Provides the name of the variable containing the entities that were updated for EntitiesModified events.
        /// </summary>
        /// <param name="variable">The variable containing the entities that were updated</param>
        /// <returns>The TargetEvent instance</returns>
        public TargetEvent UpdatedEntitiesVariable(string variable)
        {
            Properties.String(Names.UpdatedEntitiesVariable, variable);
            return this;
        }

        /// <summary>
        /// These strings are the stored property keys; renaming one makes previously stored values
        /// unreadable.
        /// </summary>
        internal static class Names
        {
            public const string Event = "Event";
            public const string EventName = "EventName";
            public const string AddedEntitiesVariable = "AddedEntitiesVariable";
            public const string DeletedEntitiesVariable = "DeletedEntitiesVariable";
            public const string UpdatedEntitiesVariable = "UpdatedEntitiesVariable";
        }
    }
}
