/*
 * Models a saved data view: its identity fields, the columns shown, references to column
 * definitions, the data source and criteria, sorts, filter conditions and an entity key. The
 * default constructor leaves every collection and nested object non-null. The copy constructor
 * rebuilds each list element through that element's own copy constructor, turns null source lists
 * into empty ones, and copies the key only on request. CanDelete depends only on the key.
 */
using alnevan.galnelio.ui;
using alnevan.galnelio.culture;
using alnevan.galnelio.data;
using alnevan.galnelio.condition;
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.dataview
{
    public class DataView
    {
        private string _appName;

        /// <summary>
        /// Column controls owned by this view, as distinct from _columnsReferences, which point to
        /// column definitions by name.
        /// </summary>
        private List<Control> _columns;

        /// <summary>
        /// Links to column definitions with per-view ordering and sort direction.
        /// </summary>
        private List<DataViewColumnRef> _columnsReferences;

        private DataSource _dataSource; 

        private DataSourceCriteria _dataSourceCriteria;

        private string _dataViewDef;

        private string _doubleClickAction;

        private string _groupBy;

        private string _groupByDataSource; 

        /// <summary>
        /// A long that defaults to 0 when never set.
        /// </summary>
        private long _groupByLookupListId;

        private bool _isDefault;

        private bool _isEditable;

        /// <summary>
        /// Replaced with a fresh EntityKey when copying with copyKeys false.
        /// </summary>
        private EntityKey _key;

        private string _label;

        private string _listName;

        private string _name;

        private string _selectAction;

        private List<Sort> _sorts;

        private string _type;

        private List<Conditional> _where;

        /// <summary>
        /// Gives every collection and nested object an empty instance. The string and value fields
        /// keep their defaults.
        /// </summary>
        public DataView()
        {
            DataSource = new DataSource();
            DataSourceCriteria = new DataSourceCriteria();

            Columns = new List<Control>();
            ColumnsReferences = new List<DataViewColumnRef>();
            Where = new List<Conditional>();
            Key = new EntityKey();
            Sorts = new List<Sort>();
        }

        /// <summary>
        /// Scalar properties are assigned directly. Lists, DataSource, DataSourceCriteria, Sorts
        /// and Where get new instances whose elements come from copy constructors. A null source
        /// list or object becomes an empty one instead of null. The key is copied only when
        /// copyKeys is true and the source has one. Otherwise the copy gets a new EntityKey.
        /// </summary>
        public DataView(DataView dataView, bool copyKeys)
        {
            this.AppName = dataView.AppName;
            this.DataViewDef = dataView.DataViewDef;
            this.DoubleClickAction = dataView.DoubleClickAction;
            this.GroupBy = dataView.GroupBy;
            this.GroupByDataSource = dataView.GroupByDataSource;
            this.GroupByLookupListId = dataView.GroupByLookupListId;
            this.IsDefault = dataView.IsDefault;
            this.IsEditable = dataView.IsEditable;
            this.Label = dataView.Label;
            this.ListName = dataView.ListName;
            this.Name = dataView.Name;
            this.SelectAction = dataView.SelectAction;
            this.Type = dataView.Type;

            this.Columns = new List<Control>();
            if (dataView.Columns != null)
            {
                foreach (Control control in dataView.Columns)
                {
                    this.Columns.Add(new Control(control));
                }
            }

            this.ColumnsReferences = new List<DataViewColumnRef>();
            if (dataView.ColumnsReferences != null)
            {
                foreach (DataViewColumnRef dataViewColumnRef in dataView.ColumnsReferences)
                {
                    this.ColumnsReferences.Add(new DataViewColumnRef(dataViewColumnRef));
                }
            }

            if (dataView.DataSource != null)
            {
                this.DataSource = new DataSource(dataView.DataSource);
            }
            else
            {
                this.DataSource = new DataSource();
            }

            this.DataSourceCriteria = dataView.DataSourceCriteria != null ? new DataSourceCriteria(dataView.DataSourceCriteria) : new DataSourceCriteria();

            // With copyKeys false, the copy carries an empty key instead of the source's key.
            this.Key = (copyKeys && dataView.Key != null) ? new EntityKey(dataView.Key) : new EntityKey();

            this.Sorts = new List<Sort>();
            if (dataView.Sorts != null)
            {
                foreach (Sort sort in dataView.Sorts)
                {
                    this.Sorts.Add(new Sort(sort));
                }
            }

            this.Where = new List<Conditional>();
            if (dataView.Where != null)
            {
                foreach (Conditional conditional in dataView.Where)
                {
                    this.Where.Add(new Conditional(conditional));
                }
            }
        }

        public string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        public List<Control> Columns
        {
            get
            {
                return _columns;
            }
            set
            {
                _columns = value;
            }
        }
        public List<DataViewColumnRef> ColumnsReferences
        {
            get
            {
                return _columnsReferences;
            }
            set
            {
                _columnsReferences = value;
            }
        }

        public DataSource DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
            }
        }

        public DataSourceCriteria DataSourceCriteria
        {
            get
            {
                return _dataSourceCriteria;
            }
            set
            {
                _dataSourceCriteria = value;
            }
        }

        public string DataViewDef
        {
            get
            {
                return _dataViewDef;
            }
            set
            {
                _dataViewDef = value;
            }
        }

        public string DoubleClickAction
        {
            get
            {
                return _doubleClickAction;
            }
            set
            {
                _doubleClickAction = value;
            }
        }

        public string GroupBy
        {
            get
            {
                return _groupBy;
            }
            set
            {
                _groupBy = value;
            }
        }

        public string GroupByDataSource
        {
            get
            {
                return _groupByDataSource;
            }
            set
            {
                _groupByDataSource = value;
            }
        }

        public long GroupByLookupListId
        {
            get
            {
                return _groupByLookupListId;
            }
            set
            {
                _groupByLookupListId = value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
            }
        }

        public EntityKey Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public string ListName
        {
            get
            {
                return _listName;
            }
            set
            {
                _listName = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string SelectAction
        {
            get
            {
                return _selectAction;
            }
            set
            {
                _selectAction = value;
            }
        }
        public List<Sort> Sorts
        {
            get
            {
                return _sorts;
            }
            set
            {
                _sorts = value;
            }
        }
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public List<Conditional> Where
        {
            get
            {
                return _where;
            }
            set
            {
                _where = value;
            }
        }

        /// <summary>
        /// True when there is no key, or when the key's PartitionId is anything other than -1. A
        /// view whose key has PartitionId -1 reports false.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return ((Key == null) || (Key.PartitionId != -1));
            }
        }
    }
}
