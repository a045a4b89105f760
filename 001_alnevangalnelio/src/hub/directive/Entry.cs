/*
 * Base of all directive entries: a named property collection with an entity id and an optional
 * nested list of child entries stored under "Entries". The child list is rebuilt as an
 * EntryCollection whenever properties are set. Reads fall back to an empty sequence when there is
 * no child list.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.directive
{
    public abstract class Entry : Propertied
    {
        protected static class Names
        {
            public const string Entries = "Entries";
            public const string EntityId = "EntityId";
        }

        protected EntryCollection _entryCollection;

        public IEnumerable<Entry> Entries()
        {
            return _entryCollection ?? Enumerable.Empty<Entry>();
        }

        public long EntityId()
        {
            // A missing entity id reads as 0.
            return Properties.LongOrDefault(Names.EntityId, 0L).Value;
        }

        public Entry(string name) : base(name)
        {

        }

        public Entry(PropertyCollection properties) : base(properties)
        {

        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var entriesProperty = Properties.Properties(Names.Entries);
            if (entriesProperty != null)
            {
                _entryCollection = new EntryCollection(entriesProperty);
            }
        }

    }
}
