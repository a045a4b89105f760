/*
 * Defines one data store table: the entity definition it mirrors, where its rows come from,
 * batching and auto-id options, and its columns, indexes and base tables. TableLoader, named by
 * the Loader attribute, handles its XML. The copy constructor gives the copy new lists holding new
 * Column, Index and BaseTable objects, so editing the copy's lists leaves the source's lists
 * unchanged.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.datastore
{
    [Loader(typeof(TableLoader))]
    public class Table : AppResourceBase
    {
        public Table()
            : base()
        {
            // All three lists start empty, so the copy constructor can add to them without null
            // checks.
            Columns = new List<Column>();
            Indexes = new List<Index>();
            BaseTables = new List<BaseTable>();
        }

        public Table(Table table, bool copyKeys)
            : this()
        {
            EntityDefName = table.EntityDefName;
            DataSourceName = table.DataSourceName;
            Query = table.Query;
            BatchSize = table.BatchSize;
            UseAutoId = table.UseAutoId;
            IncludeChildEntityDefTables = table.IncludeChildEntityDefTables;    
            IncludeChildEntityDefDataInBaseTable = table.IncludeChildEntityDefDataInBaseTable;
            IncludeEntityLinkUrl = table.IncludeEntityLinkUrl;
            ParentTableEntityDefName = table.ParentTableEntityDefName;

            // A null list on the source, which the setters allow, leaves the copy's matching list
            // empty.
            if (table.Columns != null)
            {
                foreach (Column column in table.Columns)
                {
                    Columns.Add(new Column(column, copyKeys));
                }
            }

            if (table.Indexes != null)
            {
                foreach (Index index in table.Indexes)
                {
                    Indexes.Add(new Index(index));
                }
            }

            if (table.BaseTables != null)
            {
                foreach (BaseTable baseTable in table.BaseTables)
                {
                    BaseTables.Add(new BaseTable(baseTable));
                }
            }
        }

        #region Properties

        public string EntityDefName { get; set; }

        public string DataSourceName { get; set; }

        public string Query { get; set; }

        public int BatchSize { get; set; }

        public List<Column> Columns { get; set; }

        public List<Index> Indexes { get; set; }

        public List<BaseTable> BaseTables { get; set; }

        public bool UseAutoId { get; set; }

        public bool IncludeChildEntityDefTables { get; set; }

        public bool IncludeChildEntityDefDataInBaseTable { get; set; }

        public bool IncludeEntityLinkUrl { get; set; }

        /// <summary>
        /// Computed from EntityDefName on every read, so it follows any change to that name.
        /// </summary>
        public string SafeSqlObjectName
        {
            get { return GetSafeSqlObjectName(EntityDefName); }
        }

        /// <summary>
        /// Replaces every dot with an underscore; for example, Sales.Order becomes Sales_Order.
        /// Other characters are kept, and a null source throws NullReferenceException.
        /// </summary>
        public static string GetSafeSqlObjectName(string source)
        {
            return source.Replace(".", "_");
        }

        public string ParentTableEntityDefName { get; set; }

        #endregion
    }
}
