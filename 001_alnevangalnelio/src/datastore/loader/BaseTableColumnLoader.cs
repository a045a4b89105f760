/*
 * Maps a base table column to and from a Column XML element. The base loader handles the shared
 * resource fields first, and then Path and Value are read or written on top. BaseTableLoader uses
 * it for each entry under a base table's Columns element.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
    public class BaseTableColumnLoader : AppResourceLoaderBase<BaseTableColumn>
    {
        public BaseTableColumnLoader()
            : base("Column", "Columns")
        {
        }

        protected override void createFromXml(XElement columnXml, BaseTableColumn column)
        {
            base.createFromXml(columnXml, column);

            column.Path = columnXml.GetString("Path");
            column.Value = columnXml.GetString("Value");
        }

        protected override void createXml(BaseTableColumn column, XElement columnXml)
        {
            base.createXml(column, columnXml);

            columnXml.SetValue("Path", column.Path);
            columnXml.SetValue("Value", column.Value);
        }
    }
}
