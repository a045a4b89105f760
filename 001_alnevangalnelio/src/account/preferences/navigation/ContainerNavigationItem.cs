/*
 * Navigation item with a label and an ordered list of child items, stored as a nested Items
 * collection inside its properties. The list is created on the first add, so a container with no
 * children has none. When properties are assigned, onPropertiesSet rebuilds the list, turning each
 * stored child into the right NavigationItem through NavigationItemFactory.Create.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.account.preferences.navigation
{
    public class ContainerNavigationItem : NavigationItem
    {
        // Fields

        private PropertiedCollection<NavigationItem> _items;


        // Items

        public ContainerNavigationItem Item(NavigationItem item)
        {
            createItems();
            _items.Add(item);
            return this;
        }

        public IOrdered<NavigationItem> Items()
        {
            // Returns a shared empty ordered list when no children were ever added, so callers
            // need no null check.
            IOrdered<NavigationItem> items = _items;
            return items ?? OrderedHelper<NavigationItem>.Empty;
        }

        public ContainerNavigationItem Items(IEnumerable<NavigationItem> items)
        {
            // Clears first, so passing null or an empty sequence removes every child; an existing
            // list stays in place but empty.
            _items?.Clear();

            if (items != null && items.Any())
            {
                createItems();
                _items.AddRange(items);
            }

            return this;
        }

        public ContainerNavigationItem RemoveItem(NavigationItem item)
        {
            // Does nothing when the list was never created.
            _items?.Remove(item);
            return this;
        }

        private void createItems()
        {
            // The guard makes sure the nested Items collection is created only once per instance.
            if (_items == null)
            {
                _items = new PropertiedCollection<NavigationItem>(Properties.New("Items"));
            }
        }

        // Label

        public string Label()
        {
            return Properties.String("Label") ?? string.Empty;
        }

        public ContainerNavigationItem Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }



        // Constructors

        public ContainerNavigationItem() : base("ContainerNavigationItem")
        {
        }

        public ContainerNavigationItem(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // With no stored Items the field becomes null, and Items() then returns the empty
            // list.
            _items = Properties.Properties("Items")?.ToPropertiedCollection<NavigationItem>(NavigationItemFactory.Create);
        }
    }
}
