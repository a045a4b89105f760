/*
 * Directive rooted under HubMapEvent that names an event and a direction, both as plain strings
 * under the Event and Direction keys. Unlike EventDirective, the direction here is free text with
 * no enum parsing and no default, so an unset value reads back as whatever the property collection
 * returns for a missing key.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class HubMapEventDirective : Directive
    {
        static class Names
        {
            public const string HubMapEvent = "HubMapEvent";
            public const string Event = "Event";
            public const string Direction = "Direction";
        }

        [Bindable(true)]
        public string Event()
        {
            return Properties.String(Names.Event);
        }

        public HubMapEventDirective Event(string eventName)
        {
            Properties.String(Names.Event, eventName);
            return this;
        }

        [Bindable(true)]
        public string Direction()
        {
            return Properties.String(Names.Direction);
        }

        /// <summary>
        /// Stored as given, with no check against the Direction enum.
        /// </summary>
        public HubMapEventDirective Direction(string direction)
        {
            Properties.String(Names.Direction, direction);
            return this;
        }


        public HubMapEventDirective() : base(Names.HubMapEvent) { }
        public HubMapEventDirective(PropertyCollection properties) : base(properties) { }
    }

}
