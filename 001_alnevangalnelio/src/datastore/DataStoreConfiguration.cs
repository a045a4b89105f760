/*
 * Carries a data store's top-level settings: the key, enabled flag, database server names,
 * database name and credentials, plus one DataStoreAppConfiguration per app.
 * DataStoreConfigurationLoader converts it to and from XML, and DataStoreController sends that XML
 * to save the configuration and to change the password.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.datastore
{
    public class DataStoreConfiguration
    {
        private EntityKey _key;
        private bool _isEnabled;

        private string _databaseServerNamePrivate;
        private string _databaseServerNamePublic;
        private string _databaseName;
        private string _databaseUserName;
        private string _databasePassword;

        private List<DataStoreAppConfiguration> _dataStoreAppConfigs;

        public DataStoreConfiguration()
        {
            // Starts with an empty list so the loader can add app configurations without a null
            // check.
            DataStoreAppConfigs = new List<DataStoreAppConfiguration>();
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

        public string DatabaseServerNamePrivate
        {
            get { return _databaseServerNamePrivate; }
            set { _databaseServerNamePrivate = value; }
        }

        public string DatabaseServerNamePublic
        {
            get { return _databaseServerNamePublic; }
            set { _databaseServerNamePublic = value; }
        }

        public string DatabaseName
        {
            get { return _databaseName; }
            set { _databaseName = value; }
        }

        public string DatabaseUserName
        {
            get { return _databaseUserName; }
            set { _databaseUserName = value; }
        }

        /// <summary>
        /// DataStoreConfigurationLoader writes this into the XML whenever it is non-empty. That is
        /// how SaveConfiguration and ChangePassword carry it to the server.
        /// </summary>
        public string DatabasePassword
        {
            get { return _databasePassword; }
            set { _databasePassword = value; }
        }

        /// <summary>
        /// The setter can replace the list with null. The loader then writes no
        /// DataStoreAppConfigurations element.
        /// </summary>
        public List<DataStoreAppConfiguration> DataStoreAppConfigs
        {
            get { return _dataStoreAppConfigs; }
            set { _dataStoreAppConfigs = value; }
        }

        #endregion
    }
}
