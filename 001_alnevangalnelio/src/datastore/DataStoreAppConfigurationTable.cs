/*
 * Wraps a property collection that stores one table's data store status: name, entity definition,
 * last update time, status text, pending operation count and a rebuild flag. Each value has a
 * getter method and a setter method of the same name. The setter writes into Properties and
 * returns the object, so calls can be chained. The nested TableUI exposes the same values as
 * read-only properties and reads through to the table on every access.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.datastore
{
    public class DataStoreAppConfigurationTable : Propertied
    {
        #region Properties

        private TableUI _ui;
        public TableUI UI
        {
            // Each read builds a new TableUI over this table and stores it in _ui. The wrapper
            // holds no values of its own, so every instance shows the current properties.
            get { return _ui = new TableUI(this); }
        }

        public class TableUI
        {
            private DataStoreAppConfigurationTable _table;
            public TableUI(DataStoreAppConfigurationTable table)
            {
                _table = table;
            }

            public string Name
            {
                get { return _table.Name(); }
            }

            public DateTime? LastUpdated
            {
                get { return _table.LastUpdated(); }
            }

            public string Status
            {
                get { return _table.Status(); }
            }

            public int? PendingOperations
            {
                get { return _table.PendingOperations(); }
            }

            public bool HasPendingOperations
            {
                // A missing count reads as zero, so null and 0 both give false, while 3 gives
                // true.
                get { return PendingOperations.GetValueOrDefault() > 0; }
            }

            public bool HasRebuildOperation
            {
                // A missing flag reads as false.
                get { return _table.HasRebuildOperation().GetValueOrDefault(); }
            }
        }

        #endregion

        #region Names

        /// <summary>
        /// Property keys under which each value is stored. Table is the name given to the base
        /// constructor for new entries.
        /// </summary>
        private static class Names
        {
            public const string Table = "Table";
            public const string Name = "Name";
            public const string EntityDef = "EntityDef";
            public const string LastUpdated = "LastUpdated";
            public const string Status = "Status";
            public const string PendingOperations = "PendingOperations";
            public const string HasRebuildOperation = "HasRebuildOperation";
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public DataStoreAppConfigurationTable Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// The getter is named EntityDefName but the setter is EntityDef; both use the EntityDef
        /// key.
        /// </summary>
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDef);
        }

        public DataStoreAppConfigurationTable EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public DateTime? LastUpdated()
        {
            return Properties.DateTimeOrDefault(Names.LastUpdated);
        }

        public DataStoreAppConfigurationTable LastUpdated(DateTime? lastUpdated)
        {
            Properties.DateTime(Names.LastUpdated, lastUpdated);
            return this;
        }

        public string Status()
        {
            return Properties.String(Names.Status);
        }

        public DataStoreAppConfigurationTable Status(string status)
        {
            Properties.String(Names.Status, status);
            return this;
        }

        public int? PendingOperations()
        {
            return Properties.IntOrDefault(Names.PendingOperations);
        }

        /// <summary>
        /// Takes a plain int, so this setter cannot store an absent count, unlike the LastUpdated
        /// and HasRebuildOperation setters, which accept null.
        /// </summary>
        public DataStoreAppConfigurationTable PendingOperations(int pendingOperations)
        {
            Properties.Int(Names.PendingOperations, pendingOperations);
            return this;
        }

        public bool? HasRebuildOperation()
        {
            return Properties.BoolOrDefault(Names.HasRebuildOperation);
        }

        public DataStoreAppConfigurationTable HasRebuildOperation(bool? hasRebuildOperation)
        {
            Properties.Bool(Names.HasRebuildOperation, hasRebuildOperation);
            return this;
        }

        #endregion

        public DataStoreAppConfigurationTable()
            : base(Names.Table)
        {
        }

        /// <summary>
        /// Wraps an existing property collection instead of starting a new one.
        /// </summary>
        public DataStoreAppConfigurationTable(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
