/*
 * Holds one data view column's display settings: its source field, data type, format, header
 * label, sortability and position. It contains no logic beyond the properties.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.dataview
{
    public class DataViewColumn
    {
        private string _dataSourceField;
        private EntityAttributeDataType _dataType;
        private string _format;
        private string _headerLabel;
        private bool _isSortable;
        /// <summary>
        /// Column position. Nothing in this class checks it for range or uniqueness.
        /// </summary>
        private int _order;

        public string DataSourceField
        {
            get { return _dataSourceField; }
            set { _dataSourceField = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        public string HeaderLabel
        {
            get { return _headerLabel; }
            set { _headerLabel = value; }
        }

        public bool IsSortable
        {
            get { return _isSortable; }
            set { _isSortable = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

    }
}
