/*
 * Groups a data source, a data view and that view's definition so they can be handled and copied
 * as one unit of exchange settings. The copy constructor builds fresh instances of all three
 * through their own copy constructors, passing copyKeys to the view and its definition but not to
 * the data source. Sheet describes a single sheet: its data source name, entity definition name,
 * label, field list, partition scope and read-only flag. Its field list is created on first read,
 * and copies duplicate each field.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.dataview;
using alnevan.galnelio.user;

using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.configuration
{
    public class SharingConfigurationExchangeSettings
    {
        private DataSource _dataSource;
        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        private DataView _dataView;
        public DataView DataView
        {
            get { return _dataView; }
            set { _dataView = value; }
        }

        private DataViewDef _dataViewDef;
        public DataViewDef DataViewDef
        {
            get { return _dataViewDef; }
            set { _dataViewDef = value; }
        }

        public SharingConfigurationExchangeSettings() { }

        /// <summary>
        /// settings is dereferenced directly, so it must not be null. DataSource is copied first
        /// and DataView last, and copyKeys only reaches the view and its definition.
        /// </summary>
        public SharingConfigurationExchangeSettings(SharingConfigurationExchangeSettings settings, bool copyKeys) : this ()
        {
            DataSource = new DataSource(settings.DataSource);
            DataViewDef = new DataViewDef(settings.DataViewDef, copyKeys);
            DataView = new DataView(settings.DataView, copyKeys);
        }
    }

    public class Sheet
    {
        private string _dataSource;
        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        private string _entityDefName;
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        private string _label;
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        private List<Field> _fields;
        public List<Field> Fields
        {
            get
            {
                // The list is created on demand, so reading Fields never returns null, even after
                // Fields was set to null.
                if (_fields == null)
                {
                    _fields = new List<Field>();
                }
                return _fields;
            }
            set { _fields = value; }
        }

        private PartitionScope _dataSourceScope;
        public PartitionScope DataSourceScope
        {
            get { return _dataSourceScope; }
            set { _dataSourceScope = value; }
        }

        public bool IsReadOnly { get; set; }

        public Sheet()
        {
            // New sheets default to App scope. The copy constructor takes the source's scope
            // instead.
            DataSourceScope = PartitionScope.App; 
        }

        public Sheet(Sheet copy) 
        {
            DataSource = copy.DataSource;
            EntityDefName = copy.EntityDefName;
            Label = copy.Label;
            DataSourceScope = copy.DataSourceScope;
            IsReadOnly = copy.IsReadOnly;
            // This reads the backing field rather than Fields, so copying does not create an empty
            // list on the source. When the source has no fields, the copy's _fields stays null
            // until it is first read.
            if (copy._fields != null && copy._fields.Any())
            {
                _fields = new List<Field>();
                foreach (Field field in copy._fields)
                {
                    _fields.Add(new Field(field));
                }
            }
                
        }

    }

}
