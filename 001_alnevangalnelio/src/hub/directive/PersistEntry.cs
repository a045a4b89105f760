/*
 * Persist directive entry listing entities to save, as PersistEntryItem records inside a nested
 * "EntryItems" collection. The collection is created on the first add, or rebuilt by
 * onPropertiesSet when the entry wraps stored properties. Entities projects the items to their
 * ids.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class PersistEntry : EntryOf<PersistEntry>
    {
        private static class Names
        {
            public const string Persist = "Persist";
            public const string EntryItems = "EntryItems";
        }

        private PersistEntiryItemCollection _persistCollection;
        /// <summary>
        /// Yields nothing when no item was added or loaded; items with ids 7 and 9 give 7, 9 in
        /// collection order.
        /// </summary>
        public IEnumerable<long> Entities() => _persistCollection?.Select(p => p.Id()) ?? Enumerable.Empty<long>();

        public PersistEntry EntryItem(PersistEntryItem field)
        {
            createPersistEntryItemCollection();
            _persistCollection.Add(field);
            return this;
        }

        private void createPersistEntryItemCollection()
        {
            // Creating the nested collection only once keeps every later add in the same
            // "EntryItems" collection.
            if (_persistCollection is null)
            {
                _persistCollection = new PersistEntiryItemCollection(Properties.New(Names.EntryItems));
            }
        }

        public PersistEntry RemoveEntryItem(PersistEntryItem field)
        {
            _persistCollection.Remove(field);
            return this;
        }

        /// <summary>
        /// Returns a shared empty ordered set instead of null when there are no items.
        /// </summary>
        public IOrdered<PersistEntryItem> EntryItems() => _persistCollection ?? OrderedHelper<PersistEntryItem>.Empty;
        public PersistEntry EntryItems(IEnumerable<PersistEntryItem> entryItems)
        {
            createPersistEntryItemCollection();
            foreach (var item in entryItems)
            {
                EntryItem(item);
            }

            return this;
        }

        public PersistEntry(IEnumerable<PersistEntryItem> entryItems) : base(Names.Persist)
        {
            EntryItems(entryItems);
        }
        public PersistEntry(PropertyCollection properties) : base(properties) { }
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var entry = Properties.Properties(Names.EntryItems);
            if (entry is not null)
            {
                // Reads the same "EntryItems" key that createPersistEntryItemCollection writes.
                _persistCollection = new PersistEntiryItemCollection(entry);
            }
        }
    }
}
