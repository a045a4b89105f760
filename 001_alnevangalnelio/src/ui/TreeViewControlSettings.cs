/*
 * Holds two names for a tree view: the data source field for item counts and the attribute for
 * item ids. The copy constructor copies both strings, and the parameterless constructor leaves
 * them null. Neither value is checked here, so an unset name reaches any code reading these
 * settings as null.
 */
namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Property bag for holding control specific properties useful for rendering a tree view
    /// </summary>
    public class TreeViewControlSettings : ControlSettings
    {
        #region Constructor

        public TreeViewControlSettings()
        {
        }

        public TreeViewControlSettings(TreeViewControlSettings treeViewControlSettings)
        {
            this.ItemCountDataSourceField = treeViewControlSettings.ItemCountDataSourceField;
            this.ItemIdAttribute = treeViewControlSettings.ItemIdAttribute;
        }

        #endregion

        #region Properties

        public string ItemCountDataSourceField
        {
            get { return _itemCountDataSourceField; }
            set { _itemCountDataSourceField = value; }
        }

        public string ItemIdAttribute
        {
            get { return _itemIdAttribute; }
            set { _itemIdAttribute = value; }
        }
        #endregion

        #region Fields
        private string _itemCountDataSourceField;
        private string _itemIdAttribute;
        #endregion
    }
}
