/*
 * Refers from a data view to a column definition by its name string. It adds the column's
 * position, whether it sorts in reverse, and a layout field.
 */
using alnevan.galnelio.culture;

namespace alnevan.galnelio.dataview
{
    public class DataViewColumnRef
    {
        /// <summary>
        /// Holds the column definition's name as a string, not a ColumnDef object.
        /// </summary>
        private string _columnDef;
        private LayoutField _layoutField;
        private int _order;
        private bool _isReverseSorting;

        public string ColumnDef
        {
            get
            {
                return _columnDef;
            }
            set
            {
                _columnDef = value;
            }
        }
        public LayoutField LayoutField
        {
            get
            {
                return _layoutField;
            }
            set
            {
                _layoutField = value;
            }
        }

        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        public bool IsReverseSorting
        {
            get
            {
                return _isReverseSorting;
            }
            set
            {
                _isReverseSorting = value;
            }
        }

        public DataViewColumnRef()
        {
        }

        /// <summary>
        /// Copies all four properties. Unlike the other copy constructors in these files, it
        /// assigns LayoutField directly instead of building a new one through a copy constructor.
        /// </summary>
        public DataViewColumnRef(DataViewColumnRef dataViewColumnRef)
        {
            this.ColumnDef = dataViewColumnRef.ColumnDef;
            this.Order = dataViewColumnRef.Order;
            this.IsReverseSorting = dataViewColumnRef.IsReverseSorting;
            this.LayoutField = dataViewColumnRef.LayoutField;
        }
    }
}
