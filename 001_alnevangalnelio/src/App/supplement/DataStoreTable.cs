/*
 * Abstract table entry that names an entity definition and holds its columns. Columns are read
 * from a "Columns" child in onPropertiesSet, or that child is created by the first Column call.
 * Create builds an UpdateDataStoreTable only for entries named "Update" and returns null for all
 * other names.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public abstract class DataStoreTable : Propertied {
        class Names { public const string Columns = "Columns"; }

        DataStoreTableColumnCollection _columns;

        public string EntityDefName() {
            return Properties.String("EntityDefName");
        }

        public DataStoreTable EntityDefName(string entityDefName) {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        /// <summary>
        /// Empty sequence, not null, when no columns exist.
        /// </summary>
        public IEnumerable<DataStoreTableColumn> Columns() {
            IEnumerable<DataStoreTableColumn> e = _columns;

            return e != null ? e : Enumerable.Empty<DataStoreTableColumn>();
        }

        public DataStoreTable Column(DataStoreTableColumn column) {
            // Creating the child lazily means tables with no columns added carry no "Columns"
            // entry.
            if (_columns == null)
                _columns = new DataStoreTableColumnCollection(Properties.New(DataStoreTable.Names.Columns));
            _columns.Add(column);
            return this;
        }

        #region Constructors

        public DataStoreTable(string name) : base(name) {
        }

        public DataStoreTable(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Create

        public static DataStoreTable Create(PropertyCollection properties) {
            if (properties.PropertyName == ConstantNames.Update) return new UpdateDataStoreTable(properties);
            return null;
        }

        #endregion
 
        protected override void onPropertiesSet() {
            // Leaves _columns null when there is no such child.
            var columns = Properties.Properties(Names.Columns);
            if (columns != null)
                _columns = new DataStoreTableColumnCollection(columns);
        }
    }
}
