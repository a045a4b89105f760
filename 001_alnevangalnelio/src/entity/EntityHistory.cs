/*
 * Keeps an entity's history as two ordered lists, entries and links, each wrapped over a child
 * property set named Entries or Links. A list is created on the first add, whether of one item or
 * a range. Until then, callers that only read get a shared empty list. onPropertiesSet rebinds
 * both wrappers to child sets found in newly assigned properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    [Bindable(true)]
    public class EntityHistory : Propertied
    {

		private EntityHistoryEntryCollection _entries;
		private EntityHistoryLinkCollection _links;

		/// <summary>
		/// Returns the shared empty instance rather than null when nothing was added or loaded, so
		/// callers can iterate without a null check.
		/// </summary>
		public IOrdered<EntityHistoryEntry> Entries()
		{
		    return _entries ?? OrderedHelper<EntityHistoryEntry>.Empty;
		}


        public EntityHistory Entry(EntityHistoryEntry entry)
        {
			if (_entries == null)
            {
				_entries = new EntityHistoryEntryCollection(Properties.New("Entries"));
            }
            _entries.Add(entry);
            return this;
        }


        /// <summary>
        /// Creates the list if needed, then appends each item of the sequence in order after any
        /// entries already present.
        /// </summary>
        public EntityHistory Entries(IEnumerable<EntityHistoryEntry> entries)
        {
			if (_entries == null)
            {
				_entries = new EntityHistoryEntryCollection(Properties.New("Entries"));
            }
			_entries.AddRange(entries);
            return this;
        }


		public IOrdered<EntityHistoryLink> Links()
		{
		    return _links ?? OrderedHelper<EntityHistoryLink>.Empty;
		}


        /// <summary>
        /// Same lazy creation as Entry, over a child set named Links.
        /// </summary>
        public EntityHistory Link(EntityHistoryLink link)
        {
			if (_links == null)
            {
				_links = new EntityHistoryLinkCollection(Properties.New("Links"));
            }
            _links.Add(link);
            return this;
        }


        public EntityHistory Links(IEnumerable<EntityHistoryLink> links)
        {
			if (_links == null)
            {
				_links = new EntityHistoryLinkCollection(Properties.New("Links"));
            }
			_links.AddRange(links);
            return this;
        }


		public EntityHistory() : base("EntityHistory") {}

        /// <summary>
        /// A missing Entries or Links child leaves the matching field as it was, so only lists
        /// present in the new properties are rebound.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection entriesProperties = Properties.Properties("Entries");
            if (entriesProperties != null)
            {
                _entries = new EntityHistoryEntryCollection(entriesProperties);
            }

            PropertyCollection linksProperties = Properties.Properties("Links");
            if (linksProperties != null)
            {
                _links = new EntityHistoryLinkCollection(linksProperties);
            }
        }
    }
}
