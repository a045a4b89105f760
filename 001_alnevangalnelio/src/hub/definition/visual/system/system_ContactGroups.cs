/*
 * Defines the contact groups field, a grouper that pairs a list of group items with the contact it
 * concerns. That contact is given by a contact entity ID and by a comma separated list of the
 * group names the contact already belongs to, used for pre-selection. The items live in a
 * PropertiedCollection over the "Items" sub-collection, created lazily by Item or SetItems, or
 * wrapped on load by onPropertiesSet. The scalar values are read straight from Properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.system
{
    public class system_ContactGroups : Field<system_ContactGroups>, system_IGrouper
    {
        public override string Type
        {
            get { return Names.system_ContactGroups; }
        }

        /// <summary>
        /// Null until an item is added or an "Items" collection is found on load; Items() hides
        /// that null behind an empty sequence.
        /// </summary>
        private PropertiedCollection<system_GroupItem> _items;

        /// <summary>
        /// Adds an item.
        /// </summary>
        /// <returns></returns>
        public system_ContactGroups Item(system_GroupItem item)
        {
            if (_items == null)
                _items = new PropertiedCollection<system_GroupItem>(Properties.New(Names.Items));

            _items.Add(item);
            return this;
        }

        public IEnumerable<system_GroupItem> Items()
        {
            return _items ?? OrderedHelper<system_GroupItem>.Empty;
        }
        /// <summary>
        /// The comma separated string of groups names with the contact as a member for pre-selection.
        /// </summary>
        /// <returns></returns>
        public string ContactMemberGroups()
        {
            return Properties.String(Names.ContactMemberGroups);
        }

        public system_ContactGroups ContactMemberGroups(string contactGroups)
        {
            Properties.String(Names.ContactMemberGroups, contactGroups);
            return this;
        }

        /// <summary>
        /// Gets the contact entity ID.
        /// </summary>
        /// <returns></returns>
        public long? ContactEntityId()
        {
            return Properties.LongOrDefault(Names.ContactEntityId, null);
        }

        public system_ContactGroups ContactEntityId(long? contactEntityId)
        {
            Properties.Long(Names.ContactEntityId, contactEntityId);
            return this;
        }

        [Bindable(false)]
        public bool CanEditGroups()
        {
            return Properties.Bool(Names.CanEditGroups);
        }
        /// <summary>
        /// Returns system_IGrouper, so any further chained calls see only the interface members.
        /// </summary>
        public system_IGrouper CanEditGroups(bool value)
        {
            Properties.Bool(Names.CanEditGroups, value);
            return this;
        }

        public system_ContactGroups() : base(Names.system_ContactGroups) { }

        public system_ContactGroups(PropertyCollection properties) : base(properties)
        {
        }


        /// <summary>
        /// This is an explicit interface member, so callers must hold the field as system_IGrouper
        /// to add items in bulk; the collection is created on first use, just as in Item.
        /// </summary>
        void system_IGrouper.SetItems(IEnumerable<system_GroupItem> items)
        {
            if (_items == null)
                _items = new PropertiedCollection<system_GroupItem>(Properties.New(Names.Items));

            _items.AddRange(items);
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var itemProperties = Properties.Properties(Names.Items);
            // Because the loaded sub-collection is wrapped, Items() returns the stored items, and
            // later Item calls add to that same collection.
            if (itemProperties != null) _items = new PropertiedCollection<system_GroupItem>(itemProperties);


        }

        private static class Names
        {
            public const string system_ContactGroups = "system_ContactGroups";
            public const string Items = "Items";
            public const string ContactMemberGroups = "ContactMemberGroups";
            public const string ContactEntityId = "ContactEntityId";
            public const string CanEditGroups = nameof(CanEditGroups);

        }
    }
}
