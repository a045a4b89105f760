/*
 * Resource describing how data is shared: an exchange flag, an EntityKey, a DataSource, filter
 * columns and a collection of filters, with SharingConfigurationLoader named as its loader. The
 * copy constructor first chains to the parameterless one for fresh defaults. It then copies each
 * part into new objects, so the copy shares no key, data source or column objects with the source.
 */
using System.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(SharingConfigurationLoader))]
    public class SharingConfiguration : AppResourceBase
    {
        private bool _exchangeEnabled;
        private EntityKey _key;
        private DataSource _dataSource;
        private System.Collections.Generic.List<FilterColumn> _filterColumns;
        private SharingFilterCollection _filters;

        public bool ExchangeEnabled
        {
            get { return _exchangeEnabled; } 
            set { _exchangeEnabled = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value;}
        }

        public System.Collections.Generic.List<FilterColumn> FilterColumns
        {
            get
            {
                return _filterColumns;
            }
            set { _filterColumns = value; } 
        }

        /// <summary>
        /// Created on first read under the name Filters, so reading this property never returns
        /// null.
        /// </summary>
        public SharingFilterCollection Filters
        {
            get
            {
                if (_filters == null)
                    _filters = new SharingFilterCollection("Filters");
                return _filters;
            }
            set { _filters = value; }
        }

        public SharingConfiguration()
        {
            Key = new EntityKey();  
            DataSource = new DataSource();
            FilterColumns = new System.Collections.Generic.List<FilterColumn>();
        }

        /// <summary>
        /// Key follows copyKeys as in the notification types. The DataSource is cloned, or replaced
        /// by a new one when the source has none.
        /// </summary>
        public SharingConfiguration(SharingConfiguration sharingConfiguration, bool copyKeys) : this()
        {
            Key = copyKeys && sharingConfiguration.Key != null ? new EntityKey(sharingConfiguration.Key) : new EntityKey();             
            DataSource = sharingConfiguration.DataSource == null ? new DataSource() : new DataSource(sharingConfiguration.DataSource);

            // Appends copies to the empty list made by the chained constructor. The source's
            // FilterColumns list must not be null.
            foreach (FilterColumn filterColumn in sharingConfiguration.FilterColumns)
            {
                FilterColumns.Add(new FilterColumn(filterColumn, copyKeys));
            }

            ExchangeEnabled = sharingConfiguration.ExchangeEnabled;

            // Reading the source's Filters creates an empty collection on the source if it had
            // none. Filters are copied only when the source holds any, by cloning its Properties
            // into a new collection. Otherwise the copy keeps its own lazily created default.
            if (sharingConfiguration.Filters?.Any() ?? false)
                Filters = new SharingFilterCollection(sharingConfiguration.Filters.Properties.Clone());
        }
    }
}
