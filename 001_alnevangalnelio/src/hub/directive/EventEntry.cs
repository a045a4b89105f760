/*
 * Describes an event directive entry with an event name and a hub path, each a named string
 * property. The setters return the entry for chaining, and the parameterless constructor names the
 * collection "Event", the key EntryCollection maps back to EventEntry.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.directive
{
    public class EventEntry : EntryOf<EventEntry>
    {
        private static class Names
        {
            public const string Event = "Event";
            public const string Name = "Name";
            public const string HubPath = "HubPath";
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public EventEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string HubPath()
        {
            return Properties.String(Names.HubPath);
        }

        public EventEntry HubPath(string hubPath)
        {
            Properties.String(Names.HubPath, hubPath);
            return this;
        }

        public EventEntry() : base(Names.Event)
        {

        }

        public EventEntry(PropertyCollection properties) : base(properties)
        {
            
        }        
    }
}
