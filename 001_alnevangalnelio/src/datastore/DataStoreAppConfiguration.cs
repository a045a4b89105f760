/*
 * Holds one app's data store settings: its key, enabled flag, name, label and a collection of
 * per-table status entries. DataStoreAppConfigurationLoader builds it from XML and writes it back,
 * and replaces the Tables collection only when the XML has a tables element.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.datastore
{
    public class DataStoreAppConfiguration
    {
        private EntityKey _key;
        private bool _isEnabled;

        private string _appName;
        private string _appLabel;

        public DataStoreAppConfiguration()
        {
            // The collection starts empty, so the object has usable tables even when the XML has
            // no tables element.
            Tables = new PropertiedCollection<DataStoreAppConfigurationTable>("Tables");
        }

        #region Properties

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string AppLabel
        {
            get { return _appLabel; }
            set { _appLabel = value; }
        }

        public bool HasTables
        {
            // Gives false both for a null collection, which the setter allows, and for an empty
            // one.
            get { return Tables != null && Tables.Count() > 0; }
        }

        public PropertiedCollection<DataStoreAppConfigurationTable> Tables { get; set; }

        public override string ToString()
        {
            // For example, app name Orders that is enabled gives "Orders - True".
            return string.Format("{0} - {1}", AppName, IsEnabled);
        }

        #endregion
    }
}
