/*
 * A typed list of folder access item groups, named ItemGroups when created fresh, whose static
 * factory wraps each stored child node as a FolderAccessItemGroup.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.folder
{
    public class FolderAccessItemGroupCollection : PropertiedCollection<FolderAccessItemGroup>
    {
        #region Construction
        public FolderAccessItemGroupCollection()
            : base(Names.ItemGroups, createFolderAccessItemGroup)
        { }

        public FolderAccessItemGroupCollection(PropertyCollection properties)
            : base(properties, createFolderAccessItemGroup)
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Static so the base constructor can take it as its creation callback.
        /// </summary>
        private static FolderAccessItemGroup createFolderAccessItemGroup(PropertyCollection properties)
        {
            return new FolderAccessItemGroup(properties);
        }
        #endregion

        #region Nested Types
        private static class Names
        {
            public const string ItemGroups = "ItemGroups";
        }
        #endregion
    }
}
