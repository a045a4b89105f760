/*
 * Maps a DataViewColumnRef to a DataViewColumn element and back: the referenced column definition
 * name, an order number, a layout field and a reverse-sorting flag.
 */
using System.Xml.Linq;
using alnevan.galnelio.culture;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.dataview.loader
{
    public class DataViewColumnsLoader
    {
        private static class Names
        {
            public static readonly XName DataViewColumn = "DataViewColumn";
            public static readonly XName ColumnDef = "ColumnDef";
            public static readonly XName Order = "Order";
            public static readonly XName LayoutField = "LayoutField";
            public static readonly XName IsReverseSorting = "IsReverseSorting";
        }

        public DataViewColumnRef CreateFromXml(XElement columnDefXml)
        {
            // An absent LayoutField falls back to LayoutField.Default; the other values come
            // through the GetString, GetInt and GetBool helpers.
            return new DataViewColumnRef
            {
                ColumnDef = columnDefXml.GetString(Names.ColumnDef),
                Order = columnDefXml.GetInt(Names.Order),
                LayoutField = columnDefXml.GetEnum(Names.LayoutField, LayoutField.Default),
                IsReverseSorting = columnDefXml.GetBool(Names.IsReverseSorting)
            };
        }

        public XElement CreateXml(DataViewColumnRef dataViewColumn)
        {
            var dataViewColumnXml = new XElement(Names.DataViewColumn);
            dataViewColumnXml.SetValue(Names.ColumnDef, dataViewColumn.ColumnDef);
            dataViewColumnXml.SetValue(Names.Order, dataViewColumn.Order);
            // LayoutField.Default is passed as the default here, matching the fallback the reader
            // uses.
            dataViewColumnXml.SetValue(Names.LayoutField, dataViewColumn.LayoutField, LayoutField.Default);
            dataViewColumnXml.SetValue(Names.IsReverseSorting, dataViewColumn.IsReverseSorting);
            return dataViewColumnXml;
        }
    }
}
