/*
 * Abstract data store entry holding a name and a list of tables in its property collection.
 * onPropertiesSet picks up an existing "Tables" child, and Table creates that child on first use.
 * Create returns an UpdateDataStore for entries named "Update" and null otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public abstract class DataStore : Propertied {
        internal class Names { public const string Tables = "Tables"; }

        DataStoreTableCollection _tables;

        public string Name() {
            return Properties.String("Name");
        }

        public DataStore Name(string name) {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Yields an empty sequence rather than null when no tables are present.
        /// </summary>
        public IEnumerable<DataStoreTable> Tables() {
            IEnumerable<DataStoreTable> e = _tables;

            return e != null ? e : Enumerable.Empty<DataStoreTable>();
        }

        public DataStore Table(DataStoreTable table) {
            // Properties.New makes the "Tables" child only on the first add, so a store that is
            // never given a table has none.
            if (_tables == null)
                _tables = new DataStoreTableCollection(Properties.New(DataStore.Names.Tables));
            _tables.Add(table);
            return this;
        }

        #region Constructors

        public DataStore(string name) : base(name) {
        }

        public DataStore(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Create

        public static DataStore Create(PropertyCollection properties) {
            if (properties.PropertyName == ConstantNames.Update) return new UpdateDataStore(properties);
            return null;
        }

        #endregion

        protected override void onPropertiesSet() {
            var tables = Properties.Properties(Names.Tables);
            if (tables != null)
                _tables = new DataStoreTableCollection(tables);            
        }
    }
}
