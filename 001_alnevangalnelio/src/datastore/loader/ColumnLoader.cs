/*
 * Maps a data store Column to and from a Column XML element. After the base loader handles the
 * shared resource fields, it reads or writes the attribute name, attribute names, template and
 * data type.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
    public class ColumnLoader : AppResourceLoaderBase<Column>
    {
        public ColumnLoader()
            : base("Column", "Columns")
        {
        }

        protected override void createFromXml(XElement columnXml, Column column)
        {
            base.createFromXml(columnXml, column);

            column.AttributeName = columnXml.GetString("AttributeName");
            column.AttributeNames = columnXml.GetString("AttributeNames");
            column.Template = columnXml.GetString("Template");
            // EntityAttributeDataType.Default is given as the fallback value for the data type.
            column.DataType = columnXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);
        }

        protected override void createXml(Column column, XElement columnXml)
        {
            base.createXml(column, columnXml);

            columnXml.SetValue("AttributeName", column.AttributeName);
            columnXml.SetValue("AttributeNames", column.AttributeNames);
            columnXml.SetValue("Template", column.Template);
            // The same Default value is passed when writing, matching the fallback used when
            // reading.
            columnXml.SetValue("DataType", column.DataType, EntityAttributeDataType.Default);
        }
    }
}
