/*
 * Navigate directive entry holding one nested ItemNavigate in two forms: a property collection
 * under "ItemNavigate" and a cached wrapper object. The setter updates both forms. onPropertiesSet
 * rebuilds the wrapper when the entry is created over stored properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// The base type argument is NavigateEntry, so inherited chaining members return this class.
    /// </summary>
    public class NavigateEntry : EntryOf<NavigateEntry>
    {
        public static class Names
        {
            public const string Navigate = "Navigate";
            public const string ItemNavigate = "ItemNavigate";
        }

        /// <summary>
        /// Cached wrapper returned by the getter; it stays null when no item was set or stored.
        /// </summary>
        private ItemNavigate _item;
        public ItemNavigate ItemNavigate() => _item;
        public NavigateEntry ItemNavigate(ItemNavigate item)
        {
            Properties.Properties("ItemNavigate", item?.Properties);
            _item = item;
            return this;
        }

        public NavigateEntry() : base(Names.Navigate) { }
        public NavigateEntry(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Reads back the same key the setter writes, so a loaded entry returns an equivalent
            // ItemNavigate.
            var itemProperties = Properties.Properties("ItemNavigate");
            if (itemProperties != null)
            {
                _item = new ItemNavigate(itemProperties);
            }
        }
    }
}
