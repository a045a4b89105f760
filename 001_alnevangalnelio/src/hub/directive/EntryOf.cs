/*
 * Adds fluent setters shared by entries; each returns the entry cast to its own type T so chained
 * calls keep the concrete class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public abstract class EntryOf<T> : Entry where T : Entry
    {
        public EntryOf(string name) : base(name)
        {

        }
        
        public EntryOf(PropertyCollection properties) : base(properties)
        {

        }

        public T EntityId(long entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this as T;
        }

        public T Entry(Entry entry)
        {
            if (_entryCollection == null)
            {
                // The child collection is created under "Entries" on first use, the same name
                // Entry.onPropertiesSet reads to rebuild it.
                _entryCollection = new EntryCollection(Properties.New(Names.Entries));
            }
            _entryCollection.Add(entry);
            return this as T;
        }
    }
}
