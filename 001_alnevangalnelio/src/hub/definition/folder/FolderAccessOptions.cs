/*
 * Top-level folder access settings: an ordered list of access item groups stored under an
 * ItemGroups node, created by the first ItemGroup call or restored from stored properties in
 * onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.folder
{
    public class FolderAccessOptions : Propertied
    {
        private FolderAccessItemGroupCollection _itemGroups;

        #region Methods

        public IOrdered<FolderAccessItemGroup> ItemGroups()
        {
            return _itemGroups ?? OrderedHelper<FolderAccessItemGroup>.Empty;
        }

        public FolderAccessOptions ItemGroup(FolderAccessItemGroup itemGroup)
        {
            createItemGroups();
            _itemGroups.Add(itemGroup);
            return this;
        }

        /// <summary>
        /// Public and repeatable: only the first call creates the node, and later calls keep the
        /// existing list.
        /// </summary>
        public void createItemGroups()
        {
            if (_itemGroups == null)
            {
                _itemGroups = new FolderAccessItemGroupCollection(Properties.New(Names.ItemGroups));
            }
        }
        #endregion

        #region Construction
        public FolderAccessOptions()
            : base(Names.FolderAccessOptions)
        { }

        public FolderAccessOptions(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Without a stored ItemGroups node the field stays null, and ItemGroups() returns
            // OrderedHelper's empty list.
            var itemGroupProperties = Properties.Properties(Names.ItemGroups);
            if (itemGroupProperties != null)
            {
                _itemGroups = new FolderAccessItemGroupCollection(itemGroupProperties);
            }
        }

        #region Nested Types
        private static class Names
        {
            public const string FolderAccessOptions = "FolderAccessOptions";
            public const string ItemGroups = "ItemGroups";
        }
        #endregion
    }
}
