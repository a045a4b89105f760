/*
 * Converts a base table to and from a BaseTable XML element. The base loader handles the shared
 * fields; this loader then handles the entity definition name, the IgnoreInvalidates flag and a
 * nested Columns list, which it reads and writes through BaseTableColumnLoader. Reading drops
 * columns whose name repeats, and writing emits the Columns element only when at least one column
 * exists.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
    public class BaseTableLoader : AppResourceLoaderBase<BaseTable>
    {
        public BaseTableLoader()
            : base("BaseTable", "BaseTables")
        {
        }

        protected override void createFromXml(XElement tableXml, BaseTable table)
        {
            base.createFromXml(tableXml, table);

            table.EntityDefName = tableXml.GetString("EntityDefName");
            table.IgnoreInvalidates = tableXml.GetBool("IgnoreInvalidates");

            var columnsXml = tableXml.Element("Columns");
            if (columnsXml != null)
            {
                var columnLoader = new BaseTableColumnLoader();

                // Columns with a name already added are skipped
                foreach (var columnXml in columnsXml.Elements("Column"))
                {
                    var column = columnLoader.CreateFromXml(columnXml);
                    // Names are compared with ordinary case-sensitive string equality. Id and ID
                    // are both kept, while a second Id is dropped and the first Id's Path and
                    // Value stay.
                    if (!table.Columns.Any(c => c.Name == column.Name))
                    {
                        table.Columns.Add(column);
                    }
                }
            }
        }

        protected override void createXml(BaseTable table, XElement tableXml)
        {
            base.createXml(table, tableXml);

            tableXml.SetValue("EntityDefName", table.EntityDefName);
            tableXml.SetValue("IgnoreInvalidates", table.IgnoreInvalidates, false);

            // A null or empty list writes no Columns element at all, not an empty one.
            if (table.Columns != null && table.Columns.Any())
            {
                var columnsXml = new XElement("Columns");
                var columnLoader = new BaseTableColumnLoader();

                foreach (var column in table.Columns)
                {
                    columnsXml.Add(columnLoader.CreateXml(column));
                }

                tableXml.Add(columnsXml);
            }
        }
    }
}
