/*
 * Holds the list of tables that make up a data store definition, which DataStoreLoader fills from
 * a Tables element and writes back. The copy constructor deep-copies each table through Table's
 * copy constructor and passes copyKeys down.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.datastore
{
    [Loader(typeof(DataStoreLoader))]
    public class DataStore : AppResourceBase
    {
        private List<Table> _tables;

        public DataStore()
            : base()
        {
            // Starting with an empty list lets DataStoreLoader add tables without a null check.
            Tables = new List<Table>();
        }

        public DataStore(DataStore dataStore, bool copyKeys)
            : this()
        {
            if (dataStore.Tables != null)
            {
                foreach (Table table in dataStore.Tables)
                {
                    Tables.Add(new Table(table, copyKeys));
                }
            }
        }

        #region Properties

        public List<Table> Tables
        {
            get { return _tables; }
            set
            {
                _tables = value;
            }
        }

        #endregion
    }
}
