/*
 * Reads and writes Table definitions as XML on top of AppResourceLoaderBase, which handles the
 * shared fields. Scalar settings map one to one by name between the element and the object. The
 * Columns, Indexes and BaseTables sections are delegated item by item to ColumnLoader, IndexLoader
 * and BaseTableLoader. Reading drops duplicate columns, while writing emits a section only when
 * its list has items.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
    public class TableLoader : AppResourceLoaderBase<Table>
    {
        public TableLoader()
            : base("Table", "Tables")
        {
        }

        /// <summary>
        /// Base fields are read first and the table's own settings follow. Columns, Indexes and
        /// BaseTables are added to directly, so they must already exist on the Table passed in.
        /// </summary>
        protected override void createFromXml(XElement tableXml, Table table)
        {
            //Because we want to handle the columns a bit differently, we override
            //createFromXml. This allows us to parse the columns right away and
            //eliminate duplicates.

            base.createFromXml(tableXml, table);

            // These setting names match the ones createXml writes, so each of these fields
            // round-trips.
            table.EntityDefName = tableXml.GetString("EntityDefName");
            table.DataSourceName = tableXml.GetString("DataSourceName");
            table.Query = tableXml.GetString("Query");
            table.BatchSize = tableXml.GetInt("BatchSize");
            table.UseAutoId = tableXml.GetBool("UseAutoId");
            table.IncludeChildEntityDefTables = tableXml.GetBool("IncludeChildEntityDefTables");
            table.IncludeChildEntityDefDataInBaseTable = tableXml.GetBool("IncludeChildEntityDefDataInBaseTable");
            table.IncludeEntityLinkUrl = tableXml.GetBool("IncludeEntityLinkUrl");

            //Read Column definitions
            XElement columnsXml = tableXml.Element("Columns");
            // Without a Columns element, the column list is left as it was.
            if (columnsXml != null)
            {
                ColumnLoader columnLoader = new();
                foreach (XElement columnXml in columnsXml.Elements("Column"))
                {
                    Column column = columnLoader.CreateFromXml(columnXml);
                    // A column is skipped when one already added has the same AttributeName and
                    // Template; e.g. two "Title" columns with equal templates keep only the first,
                    // while "Title" with two different templates keeps both.
                    if (!table.Columns.Any(c => c.AttributeName == column.AttributeName && c.Template == column.Template))
                    {
                        table.Columns.Add(column);
                    }
                }
            }

            // Read Indexes
            XElement indexesXml = tableXml.Element("Indexes");
            if (indexesXml != null)
            {
                IndexLoader indexLoader = new();
                // Indexes are added in document order with no duplicate check.
                foreach (XElement indexXml in indexesXml.Elements("Index"))
                {
                    Index index = indexLoader.CreateFromXml(indexXml);
                    table.Indexes.Add(index);
                }
            }

            // Read Base Tables
            XElement baseTablesXml = tableXml.Element("BaseTables");
            if (baseTablesXml != null)
            {
                BaseTableLoader baseTableLoader = new();
                // Base tables are likewise added in order, without de-duplication.
                foreach (XElement baseTableXml in baseTablesXml.Elements("BaseTable"))
                {
                    BaseTable baseTable = baseTableLoader.CreateFromXml(baseTableXml);
                    table.BaseTables.Add(baseTable);
                }
            }
        }

        protected override void createXml(Table table, XElement tableXml)
        {
            // The base writes the shared fields before the table's own settings are appended.
            base.createXml(table, tableXml);

            tableXml.SetValue("EntityDefName", table.EntityDefName);
            tableXml.SetValue("DataSourceName", table.DataSourceName);
            tableXml.SetValue("Query", table.Query);
            tableXml.SetValue("BatchSize", table.BatchSize);
            tableXml.SetValue("UseAutoId", table.UseAutoId);
            tableXml.SetValue("IncludeChildEntityDefTables", table.IncludeChildEntityDefTables);
            tableXml.SetValue("IncludeChildEntityDefDataInBaseTable", table.IncludeChildEntityDefDataInBaseTable);
            tableXml.SetValue("IncludeEntityLinkUrl", table.IncludeEntityLinkUrl);

            //Create column Xml's
            if (table.Columns != null && table.Columns.Any())
            {
                // A section is written only for a non-null, non-empty list, so an empty Columns
                // list produces no Columns element.
                XElement columnsXml = new("Columns");
                ColumnLoader columnLoader = new();
                foreach (Column column in table.Columns)
                {
                    // ColumnLoader serializes each column in list order, and createFromXml reads
                    // them back in the same order.
                    columnsXml.Add(columnLoader.CreateXml(column));
                }

                tableXml.Add(columnsXml);
            }

            // Create index Xml's
            if (table.Indexes != null && table.Indexes.Any())
            {
                IndexLoader indexLoader = new();
                XElement indexesXml = new("Indexes");
                foreach (Index index in table.Indexes)
                {
                    // Indexes follow columns and base tables come last; the reader finds each
                    // section by element name, so reading does not depend on this order.
                    indexesXml.Add(indexLoader.CreateXml(index));
                }

                tableXml.Add(indexesXml);
            }

            // Create base table Xml's
            if (table.BaseTables != null && table.BaseTables.Any())
            {
                BaseTableLoader baseTableLoader = new();
                XElement baseTablesXml = new("BaseTables");
                foreach (BaseTable baseTable in table.BaseTables)
                {
                    baseTablesXml.Add(baseTableLoader.CreateXml(baseTable));
                }

                tableXml.Add(baseTablesXml);
            }
        }
    }
}
