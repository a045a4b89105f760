/*
 * A value for a tree list view column, plus the VisibleWhen conditions attached to it. The copy
 * constructor gives the copy its own list but fills it with the same Conditional objects as the
 * source.
 */
using System.Collections.Generic;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.ui
{
    public class TreeListViewColumnValue
    {       
        #region Constructor
        
        public TreeListViewColumnValue()
        {
            this.VisibleWhen = new List<Conditional>();
        }

        public TreeListViewColumnValue(TreeListViewColumnValue treeListViewColumnValue)
        {
            this.Value = treeListViewColumnValue.Value;
            // This empty list is kept only when the source's VisibleWhen is null. Otherwise the
            // next lines replace it with a new list holding the source's entries.
            this.VisibleWhen = new List<Conditional>();
            if (treeListViewColumnValue.VisibleWhen != null)
            {
                this.VisibleWhen = new List<Conditional>(treeListViewColumnValue.VisibleWhen);
            }
        }

        #endregion

        #region Properties
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public List<Conditional> VisibleWhen
        {
            get { return _visibleWhen; }
            set { _visibleWhen = value; }
        }
        #endregion

        #region Fields

        private string _value;
        private List<Conditional> _visibleWhen;

        #endregion
    }
}
