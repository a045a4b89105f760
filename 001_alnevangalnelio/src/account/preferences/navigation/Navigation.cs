/*
 * Holds an ordered list of navigation items in an Items child property, creating that child lazily
 * on the first add. When properties are set, the Items child is turned back into typed items by
 * NavigationItemFactory.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.account.preferences.navigation
{
    public class Navigation : Propertied
    {
        private PropertiedCollection<NavigationItem> _items;

        public Navigation Item(NavigationItem item)
        {
            createItems();

            _items.Add(item);

            return this;
        }

        public IOrdered<NavigationItem> Items()
        {
            // Before any item exists, this returns a shared empty ordered set instead of null.
            return _items ?? OrderedHelper<NavigationItem>.Empty;
        }

        public Navigation Items(IEnumerable<NavigationItem> items)
        {
            // Existing items are cleared first, so a null or empty argument empties any existing
            // collection. No Items child is created in that case.
            _items?.Clear();

            if (items != null && items.Any())
            {
                createItems();

                _items.AddRange(items);
            }

            return this;
        }

        public Navigation RemoveItem(NavigationItem item)
        {
            _items?.Remove(item);

            return this;
        }

        private void createItems()
        {
            if (_items == null)
            {
                _items = new PropertiedCollection<NavigationItem>(Properties.New("Items"));
            }
        }

        public Navigation()
            : base("Navigation")
        {
        }

        public Navigation(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing Items child leaves _items null. Otherwise each child is rebuilt by
            // NavigationItemFactory.Create.
            _items = Properties.Properties("Items")
                ?.ToPropertiedCollection(NavigationItemFactory.Create);
        }
    }
}
