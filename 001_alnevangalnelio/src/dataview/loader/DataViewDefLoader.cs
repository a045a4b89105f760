/*
 * Converts a DataViewDef to and from XML: its name, app and list names, label and
 * DataSourceFromDataView setting, plus a nested key, data source and ColumnDefs list, each
 * delegated to its own loader. DataViewDefLoaderXml holds the element and value names both
 * directions share, so reader and writer agree.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.dataview.loader
{
    public class DataViewDefLoaderXml
    {
        public const string DataViewDef = "DataViewDef";
        public const string ColumnDefs = "ColumnDefs";
        public const string ColumnDef = "ColumnDef";
        public const string DataSource = "DataSource";
        public const string Key = "Key";

        public const string Name = "Name";
        public const string AppName = "AppName";
        public const string ListName = "ListName";
        public const string Label = "Label";
        public const string DataSourceFromDataView = "DataSourceFromDataView";
    }

    public class DataViewDefLoader
    {
        public DataViewDef CreateFromXml(XElement dataViewDefXml)
        {
            var dataViewDef = new DataViewDef();
            // ColumnDefs and DataSource are looked up with Descendants, so the first match at any
            // depth is taken, while Key below must be a direct child.
            var columnsXml = dataViewDefXml.Descendants(DataViewDefLoaderXml.ColumnDefs).FirstOrDefault();
            var dataSourceXml = dataViewDefXml.Descendants(DataViewDefLoaderXml.DataSource).FirstOrDefault();

            if (dataViewDefXml.Element(DataViewDefLoaderXml.Key) != null)
            {
                var dataSourceKeyXml = dataViewDefXml.Element(DataViewDefLoaderXml.Key);
                var keyLoader = new EntityKeyLoader();
                dataViewDef.Key = keyLoader.CreateFromXml(dataSourceKeyXml);
            }

            dataViewDef.Name = dataViewDefXml.GetString(DataViewDefLoaderXml.Name);
            dataViewDef.AppName = dataViewDefXml.GetString(DataViewDefLoaderXml.AppName);
            dataViewDef.ListName = dataViewDefXml.GetString(DataViewDefLoaderXml.ListName);
            dataViewDef.Label = dataViewDefXml.GetString(DataViewDefLoaderXml.Label);
            // An absent value reads as BooleanType.Default.
            dataViewDef.DataSourceFromDataView = dataViewDefXml.GetEnum(DataViewDefLoaderXml.DataSourceFromDataView, BooleanType.Default);

            // Without a DataSource element, the DataSource property is not assigned here.
            if (dataSourceXml != null)
            {
                var dataSourceLoader = new DataSourceLoader();
                dataViewDef.DataSource = dataSourceLoader.CreateFromXml(dataSourceXml);
            }

            if (columnsXml != null)
            {
                var loader = new ColumnDefLoader();
                // Only ColumnDef elements directly under ColumnDefs are read, in document order.
                foreach (var columnDefXml in columnsXml.Elements(DataViewDefLoaderXml.ColumnDef))
                {
                    dataViewDef.ColumnsDef.Add(loader.CreateFromXml(columnDefXml));
                }
            }

            return dataViewDef;
        }

        public XElement CreateXml(DataViewDef dataViewDef)
        {
            var dataViewDefXml = new XElement(DataViewDefLoaderXml.DataViewDef);

            dataViewDefXml.SetValue(DataViewDefLoaderXml.Name, dataViewDef.Name);
            dataViewDefXml.SetValue(DataViewDefLoaderXml.AppName, dataViewDef.AppName);
            dataViewDefXml.SetValue(DataViewDefLoaderXml.ListName, dataViewDef.ListName);
            dataViewDefXml.SetValue(DataViewDefLoaderXml.Label, dataViewDef.Label);
            // BooleanType.Default is passed as the default, matching what the reader falls back
            // to.
            dataViewDefXml.SetValue(DataViewDefLoaderXml.DataSourceFromDataView, dataViewDef.DataSourceFromDataView, BooleanType.Default);

            var dataSourceLoader = new DataSourceLoader();

            // Children are written as DataSource, Key, then ColumnDefs; the reader finds each by
            // name, so it does not depend on this order.
            dataViewDefXml.Add(dataSourceLoader.CreateXml(dataViewDef.DataSource));

            var loaderKey = new EntityKeyLoader();
            dataViewDefXml.Add(loaderKey.CreateXml(dataViewDef.Key));

            // The ColumnDefs container is written only for a non-null list; an empty list still
            // yields an empty container.
            if (dataViewDef.ColumnsDef != null)
            {
                var loader = new ColumnDefLoader();
                // templates columns
                var columnsXml = new XElement(DataViewDefLoaderXml.ColumnDefs);
                foreach (var column in dataViewDef.ColumnsDef)
                {
                    columnsXml.Add(loader.CreateXml(column));
                }

                dataViewDefXml.Add(columnsXml);
            }

            return dataViewDefXml;
        }
    }
}
