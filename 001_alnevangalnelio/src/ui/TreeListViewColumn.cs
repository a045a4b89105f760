/*
 * One column of a tree list view: a label, a value, a width string, the data type of the field
 * shown, and a list of TreeListViewColumnValue entries. The copy constructor copies the scalar
 * properties and clones each column value through that value's own copy constructor. As a result,
 * the copy's Values list and its entries are separate from the source's.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.ui
{
    public class TreeListViewColumn
    {
        #region Constructor

        public TreeListViewColumn()
        {
            Values = new List<TreeListViewColumnValue>();
        }

        public TreeListViewColumn(TreeListViewColumn treeListViewColumn)
        {
            Label = treeListViewColumn.Label;
            Value = treeListViewColumn.Value;
            Width = treeListViewColumn.Width;
            FieldDataType = treeListViewColumn.FieldDataType;
            // The list is created before the null check, so the copy always has a list, and a null
            // source list gives an empty one.
            Values = new List<TreeListViewColumnValue>();
            if (treeListViewColumn.Values != null)
            {
                foreach (TreeListViewColumnValue value in treeListViewColumn.Values)
                {
                    Values.Add(new TreeListViewColumnValue(value));
                }
            }
        }

        #endregion

        #region Properties

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Width is text and is not parsed or checked here.
        /// </summary>
        public string Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public EntityAttributeDataType FieldDataType
        {
            get { return _fieldDataType; }
            set { _fieldDataType = value; }
        }

        public List<TreeListViewColumnValue> Values
        {
            get { return _values; }
            set { _values = value; }
        }
        #endregion

        #region Fields

        private string _label;
        private string _value;
        private string _width;
        private EntityAttributeDataType _fieldDataType;
        private List<TreeListViewColumnValue> _values;

        #endregion
    }
}
