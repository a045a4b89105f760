/*
 * One group of folder access items together with how the group applies: whether it is inherited,
 * the partition it was configured on, and the PartitionAccessItemType of its items. The items sit
 * in a FolderAccessItemCollection under an AccessItems node, which is created on the first
 * AccessItem call or rebuilt in onPropertiesSet. The scalar values are read from the property
 * collection with defaults.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.partition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.folder
{
    public class FolderAccessItemGroup : Propertied
    {
        /// <summary>
        /// Null until an item is added or loaded; AccessItems() then returns OrderedHelper's empty
        /// list.
        /// </summary>
        private FolderAccessItemCollection _accessItems;

        #region Methods

        public IOrdered<FolderAccessItem> AccessItems()
        {
            return _accessItems ?? OrderedHelper<FolderAccessItem>.Empty;
        }

        public FolderAccessItemGroup AccessItem(FolderAccessItem accessItem)
        {
            createAccessItems();
            _accessItems.Add(accessItem);
            return this;
        }

        /// <summary>
        /// Public and repeatable: only the first call creates the node, and later calls keep the
        /// existing list.
        /// </summary>
        public void createAccessItems()
        {
            if (_accessItems == null)
            {
                _accessItems = new FolderAccessItemCollection(Properties.New(Names.AccessItems));
            }
        }

        /// <summary>
        /// Reads true when unset, so a new group counts as inherited until IsInherited(false) is
        /// stored.
        /// </summary>
        public bool IsInherited()
        {
            return Properties.BoolOrDefault(Names.IsInherited, true).Value;
        }

        public FolderAccessItemGroup IsInherited(bool isInherited)
        {
            Properties.Bool(Names.IsInherited, isInherited);
            return this;
        }

        /// <summary>
        /// Returns -1 when no id is stored. For example, a fresh FolderAccessItemGroup() reads -1
        /// here until ConfiguredPartitionId(5) writes 5.
        /// </summary>
        public long ConfiguredPartitionId()
        {
            return Properties.LongOrDefault(Names.ConfiguredPartitionId, -1).Value;
        }

        public FolderAccessItemGroup ConfiguredPartitionId(long configuredPartitionId)
        {
            Properties.Long(Names.ConfiguredPartitionId, configuredPartitionId);
            return this;
        }

        public PartitionAccessItemType ItemType()
        {
            // Falls back to PartitionAccessItemType.Default when no type is stored.
            return Properties.EnumOrDefault(Names.ItemType, PartitionAccessItemType.Default);
        }

        public FolderAccessItemGroup ItemType(PartitionAccessItemType itemType)
        {
            Properties.Enum(Names.ItemType, itemType);
            return this;
        }
        #endregion

        #region Construction

        public FolderAccessItemGroup(PropertyCollection properties)
            : base(properties)
        { }

        public FolderAccessItemGroup()
            : base(Names.FolderAccessItemGroup)
        { }
        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Without a stored AccessItems node the field stays null.
            var itemProperties = Properties.Properties(Names.AccessItems);
            if (itemProperties != null)
            {
                _accessItems = new FolderAccessItemCollection(itemProperties);
            }
        }

        #region Nested Types
        private static class Names
        {
            public const string FolderAccessItemGroup = "FolderAccessItemGroup";
            public const string AccessItems           = "AccessItems";
            public const string IsInherited           = "IsInherited";
            public const string ConfiguredPartitionId = "ConfiguredPartitionId";
            public const string ItemType              = "ItemType";
        }
        #endregion
    }
}
