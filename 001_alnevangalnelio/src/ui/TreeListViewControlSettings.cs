/*
 * Keeps the item count field name and the column definitions for a tree list view. The copy
 * constructor copies the field name and rebuilds Columns, cloning each column through
 * TreeListViewColumn's copy constructor, which in turn clones that column's values. The
 * Conditional objects inside those values are still shared with the source.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Property bag for holding control specific properties useful for rendering a tree list view
    /// </summary>
    public class TreeListViewControlSettings : ControlSettings
    {
        #region Constructor

        public TreeListViewControlSettings()
        {
            Columns = new List<TreeListViewColumn>();
        }

        public TreeListViewControlSettings(TreeListViewControlSettings treeListViewControlSettings)
        {
            this.ItemCountDataSourceField = treeListViewControlSettings.ItemCountDataSourceField;
            Columns = new List<TreeListViewColumn>();
            // If the source's Columns list is null, the copy gets an empty list.
            if (treeListViewControlSettings.Columns != null)
            {
                foreach (TreeListViewColumn column in treeListViewControlSettings.Columns)
                {
                    Columns.Add(new TreeListViewColumn(column));
                }
            }
        }

        #endregion

        #region Properties

        public string ItemCountDataSourceField
        {
            get { return _itemCountDataSourceField; }
            set { _itemCountDataSourceField = value; }
        }

        public List<TreeListViewColumn> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }
        #endregion

        #region Fields

        private string _itemCountDataSourceField;
        private List<TreeListViewColumn> _columns;
        #endregion
    }
}
