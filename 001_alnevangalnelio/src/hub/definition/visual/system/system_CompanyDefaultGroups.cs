/*
 * Defines the company default groups field, a grouper that holds group items in a
 * PropertiedCollection built over the "Items" sub-collection of its properties. Items are added
 * one at a time through Item or in bulk through the system_IGrouper SetItems method, and both
 * create the collection on first use. When the field is loaded, onPropertiesSet wraps an existing
 * "Items" collection instead.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.visual.system
{
    using System.Collections.Generic;
    using System.ComponentModel;

    public class system_CompanyDefaultGroups : Field<system_CompanyDefaultGroups>, system_IGrouper
    {
        public override string Type
        {
            get { return Names.system_CompanyDefaultGroups; }
        }
        private PropertiedCollection<system_GroupItem> _items;

        public system_CompanyDefaultGroups Item(system_GroupItem item)
        {
            // The "Items" sub-collection is created through Properties.New only when the first
            // item arrives.
            if (_items == null)
                _items = new PropertiedCollection<system_GroupItem>(Properties.New(Names.Items));

            _items.Add(item);
            return this;
        }

        [Bindable(false)]
        public bool CanEditGroups()
        {
            return Properties.Bool(Names.CanEditGroups);
        }
        /// <summary>
        /// Returns the interface type, so any further chained calls continue on system_IGrouper
        /// rather than on this class.
        /// </summary>
        public system_IGrouper CanEditGroups(bool value)
        {
            Properties.Bool(Names.CanEditGroups, value);
            return this;
        }

        public IEnumerable<system_GroupItem> Items()
        {
            // When no items have been added yet, a shared empty sequence is returned instead of
            // null.
            return _items ?? OrderedHelper<system_GroupItem>.Empty;
        }

        void system_IGrouper.SetItems(IEnumerable<system_GroupItem> items)
        {
            if (_items == null)
                _items = new PropertiedCollection<system_GroupItem>(Properties.New(Names.Items));

            _items.AddRange(items);
        }

        public system_CompanyDefaultGroups() : base(Names.system_CompanyDefaultGroups) { }

        public system_CompanyDefaultGroups(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var itemProperties = Properties.Properties(Names.Items);
            if (itemProperties != null) _items = new PropertiedCollection<system_GroupItem>(itemProperties);
        }

        private static class Names
        {
            public const string system_CompanyDefaultGroups = "system_CompanyDefaultGroups";
            public const string Items = "Items";
            public const string CanEditGroups = nameof(CanEditGroups);

        }

    }
}
