using System.ComponentModel;

using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Represents a Hub Event action.
    /// </summary>
    [Bindable(true)]
    public class HubEventActionDirective : EntityFlowActionDirective
    {
        #region Properties
        /// <summary>
        /// Gets the name of the Hub event to execute as defined in the control hub of the Entity
        /// </summary>
        /// <returns>Event name</returns>
        [Bindable(true)]
        public string Event()
        {
            // The value is read from the "Event" property. The event must be defined in the
            // entity's control hub.
            return Properties.String(Names.Event);
        }

        /// <summary>
        /// Sets the name of the Hub event to execute as defined in the control hub of the Entity
        /// </summary>
        /// <param name="event">event name</param>
        /// <returns>This instance for fluent setter.</returns>
        public HubEventActionDirective Event(string @event)
        {
            Properties.String(Names.Event, @event);
            return this;
        }
        #endregion

        #region Names
        /// <summary>
        /// All names associated with the HubEventAction
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Tag for Alnevan HubEvent Action
            /// </summary>
            public const string HubEvent = "HubEvent";
            /// <summary>
            /// Tag for the event name
            /// </summary>
            public const string Event = "Event";
        }
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <b>HubEventActionDirective</b> class.
        /// </summary>
        public HubEventActionDirective() : base(Names.HubEvent)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <b>HubEventActionDirective</b> class.
        /// </summary>
        /// <param name="properties">PropertyCollection to intialize this instance with.</param>
        public HubEventActionDirective(PropertyCollection properties) : base(properties)
        {
        }
        #endregion
    }
}
