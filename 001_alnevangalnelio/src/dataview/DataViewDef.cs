/*
 * Describes a data view definition: its identity fields, column definitions, data source, entity
 * key and a flag read as DataSourceFromDataView. The default constructor gives the collection and
 * nested objects empty instances. The copy constructor rebuilds each column definition and the
 * data source through their copy constructors and copies the key only when copyKeys is true,
 * matching the rule DataView uses.
 */
using alnevan.galnelio.data;
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.common;

namespace alnevan.galnelio.dataview
{
    public class DataViewDef
    {
        /// <summary>
        /// Column definitions of this view definition. Each one is copied through ColumnDef's copy
        /// constructor when the definition is copied.
        /// </summary>
        private List<ColumnDef> _columnsDef;

        private DataSource _dataSource;

        private string _appName;

        private string _name;

        private string _label;

        private string _listName;

        private EntityKey _key;

        /// <summary>
        /// Copied as is by the copy constructor.
        /// </summary>
        private BooleanType _dataSourceFromDataView;

        public DataViewDef()
        {
            DataSource = new DataSource();
            ColumnsDef = new List<ColumnDef>();
            Key = new EntityKey();
        }

        /// <summary>
        /// A null ColumnsDef or DataSource in the source becomes an empty list or a new DataSource.
        /// The key falls back to a new EntityKey when copyKeys is false or the source has no key.
        /// </summary>
        public DataViewDef(DataViewDef dataViewDef, bool copyKeys)
        {
            this.AppName = dataViewDef.AppName;
            this.Name = dataViewDef.Name;
            this.Label = dataViewDef.Label;
            this.ListName = dataViewDef.ListName;
            this.DataSourceFromDataView = dataViewDef.DataSourceFromDataView;

            this.ColumnsDef = new List<ColumnDef>();
            if (dataViewDef.ColumnsDef != null)
            {
                foreach (ColumnDef columnDef in dataViewDef.ColumnsDef)
                {
                    this.ColumnsDef.Add(new ColumnDef(columnDef));
                }
            }

            // A new DataSource is built either way, so the copy never shares the source's
            // DataSource instance.
            this.DataSource = (dataViewDef.DataSource == null) ? new DataSource() : new DataSource(dataViewDef.DataSource);

            this.Key = (copyKeys && dataViewDef.Key != null) ? new EntityKey(dataViewDef.Key) : new EntityKey();
        }

        public List<ColumnDef> ColumnsDef
        {
            get
            {
                return _columnsDef;
            }
            set
            {
                _columnsDef = value;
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

        public BooleanType DataSourceFromDataView
        {
            get
            {
                return _dataSourceFromDataView;
            }
            set
            {
                _dataSourceFromDataView = value;
            }
        }
    }
}
