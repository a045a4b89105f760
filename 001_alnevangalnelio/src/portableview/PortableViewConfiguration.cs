/*
 * Holds the portable view settings of one app for one partition, as a list of configuration items.
 * The copy constructor passes copyKeys on to every item, so one flag controls the keys of the
 * whole tree below it. FindItemByPortableViewName is a plain lookup over that list.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.portableview
{
    /// <summary>
    /// The Loader attribute links this type to PortableViewConfigurationLoader, which fills in its
    /// data.
    /// </summary>
    [Loader(typeof(PortableViewConfigurationLoader))]
    public class PortableViewConfiguration
    {
        private EntityKey _key;
        private string _appName;
        private long _partitionId;
        private List<PortableViewConfigurationItem> _items;

        public PortableViewConfiguration()
        {
            Key = new EntityKey();
            Items = new List<PortableViewConfigurationItem>();
        }

        public PortableViewConfiguration(
            PortableViewConfiguration configuration,
            bool copyKeys)
        {
            // The source key is reused only when copyKeys is true and that key is not null;
            // otherwise the copy gets a new EntityKey.
            Key = (copyKeys && configuration.Key != null) ? configuration.Key : new EntityKey();
            AppName = configuration.AppName;
            PartitionId = configuration.PartitionId;
            // Items is always a new list, so a source with a null Items list gives an empty list
            // in the copy.
            Items = new List<PortableViewConfigurationItem>();
            if (configuration.Items != null && configuration.Items.Count > 0)
            {
                foreach (PortableViewConfigurationItem item in configuration.Items)
                {
                    // Each item's copy constructor also copies its PortableView with the same
                    // copyKeys value.
                    Items.Add(new PortableViewConfigurationItem(item, copyKeys));
                }
            }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        public List<PortableViewConfigurationItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Finds a <see cref="PortableViewConfigurationItem"/> by the portable view name.
        /// </summary>
        /// <remarks>
        /// This method does not resolve if the item references an inherited portable view.
        /// </remarks>
        public PortableViewConfigurationItem FindItemByPortableViewName(string portableViewName)
        {
            // The default of a reference type is null, so the method returns null when Items is
            // null or empty, or when no name matches.
            var item = default(PortableViewConfigurationItem);
            if (Items != null && Items.Any())
            {
                // The names are compared with ==, which is an ordinal, case-sensitive match. When
                // several items share a name, the first one in list order wins.
                item = Items
                    .FirstOrDefault(i => i.PortableViewName == portableViewName);
            }
            return item;
        }
    }
}
