/*
 * Converts a DataView to and from XML and builds its column lists: scalar settings, an optional
 * key and data source, the controls shown as columns, references to column definitions, Where
 * conditions and sort order. Nested parts go to ControlLoader, DataViewColumnsLoader,
 * DataSourceLoader, EntityKeyLoader, ConditionalLoader and SortLoader. The writer puts scalar
 * settings on attributes of the DataView element and nests each other part under the name the
 * reader looks for: Controls, DataViewColumns, DataSource, Key, Where and Order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.dataview.loader
{
    public class DataViewLoader
    {
        /// <summary>
        /// Column children are used when any exist, with Control children as the fallback, so a mix
        /// reads only the Column ones; a control with a null or empty Type becomes a GridColumn.
        /// </summary>
        public List<Control> CreateColumnsFromXml(XElement columnsXml)
        {
            var controlLoader = new ControlLoader();
            var columns = (columnsXml.Elements("Column").Any() ? columnsXml.Elements("Column") : columnsXml.Elements("Control"))
                   .Select(controlLoader.CreateFromXml)
                   .ToList();

            foreach (var column in columns)
            {
                column.Type = string.IsNullOrEmpty(column.Type) ? "GridColumn" : column.Type;
            }

            return columns;
        }

        /// <summary>
        /// Reads DataViewColumn children in document order; other elements are ignored, and an
        /// element with none yields an empty list.
        /// </summary>
        public List<DataViewColumnRef> CreateDataViewColumnsFromXml(XElement dataViewColumnsXml)
        {
            var loader = new DataViewColumnsLoader();
            var result = new List<DataViewColumnRef>();
            foreach (var columnDefRefXml in dataViewColumnsXml.Elements("DataViewColumn"))
            {
                result.Add(loader.CreateFromXml(columnDefRefXml));
            }
            return result;
        }

        /// <summary>
        /// Writes every control under a Controls element, the name CreateFromXml looks for.
        /// </summary>
        public XElement CreateColumnsXml(List<Control> columns)
        {
            var controlLoader = new ControlLoader();
            var xmlColumns = new XElement(ControlXml.Controls);

            foreach (var control in columns)
            {
                xmlColumns.Add(controlLoader.CreateXml(control));
            }

            return xmlColumns;
        }

        /// <summary>
        /// Writes the references under DataViewColumns in list order, for
        /// CreateDataViewColumnsFromXml to read back.
        /// </summary>
        public XElement CreateDataViewColumnsXml(List<DataViewColumnRef> dataViewColumns)
        {
            var loader = new DataViewColumnsLoader();
            var xmlDataViewColumns = new XElement("DataViewColumns");

            foreach (var dataViewColumnRef in dataViewColumns)
            {
                xmlDataViewColumns.Add(loader.CreateXml(dataViewColumnRef));
            }

            return xmlDataViewColumns;
        }

        public DataView CreateFromXml(XElement dataViewXml)
        {
            var dataView = new DataView();
            // Controls, DataSource and DataViewColumns are found with Descendants, so the first
            // match at any depth counts; Where, Key and Order must be direct children.
            var columnsXml = dataViewXml.Descendants(ControlXml.Controls).FirstOrDefault();
            var dataSourceXml = dataViewXml.Descendants("DataSource").FirstOrDefault();
            var dataViewColumnsXml = dataViewXml.Descendants("DataViewColumns").FirstOrDefault();
            var whereXml = dataViewXml.Elements("Where").FirstOrDefault();

            if (dataViewXml.Element("Key") != null)
            {
                var keyXml = dataViewXml.Element("Key");
                var keyLoader = new EntityKeyLoader();
                dataView.Key = keyLoader.CreateFromXml(keyXml);
            }

            dataView.DataViewDef = dataViewXml.GetString("DataViewDef");
            dataView.Name = dataViewXml.GetString("Name");
            dataView.Label = dataViewXml.GetString("Label");
            dataView.Type = dataViewXml.GetString("Type");
            dataView.GroupBy = dataViewXml.GetString("GroupBy");
            dataView.AppName = dataViewXml.GetString("AppName");
            dataView.ListName = dataViewXml.GetString("ListName");
            dataView.SelectAction = dataViewXml.GetString("SelectAction");
            dataView.DoubleClickAction = dataViewXml.GetString("DoubleClickAction");
            dataView.GroupByDataSource = dataViewXml.GetString("GroupByDataSource");
            // GroupByLookupListId is read as a long and the two flags as booleans, through the
            // same helpers as the strings.
            dataView.GroupByLookupListId = dataViewXml.GetLong("GroupByLookupListId");
            dataView.IsDefault = dataViewXml.GetBool("IsDefault");
            dataView.IsEditable = dataViewXml.GetBool("IsEditable");

            if (dataSourceXml != null)
            {
                var dataSourceLoader = new DataSourceLoader();
                dataView.DataSource = dataSourceLoader.CreateFromXml(dataSourceXml);
            }

            // Columns and ColumnsReferences are replaced only when their container holds at least
            // one child, so an empty container leaves the values the new DataView starts with.
            if (columnsXml != null && columnsXml.Elements(ControlXml.Control).Any())
            {
                var controlLoader = new ControlLoader();
                dataView.Columns = controlLoader.CreateListFromXml(columnsXml);
            }

            if (dataViewColumnsXml != null && dataViewColumnsXml.Elements("DataViewColumn").Any())
            {
                List<DataViewColumnRef> l = CreateDataViewColumnsFromXml(dataViewColumnsXml);
                dataView.ColumnsReferences = l;
            }

            if (whereXml != null)
            {
                var conditionalLoader = new ConditionalLoader();
                dataView.Where = conditionalLoader.CreateListFromXml(whereXml, false);
            }

            if (dataViewXml.Element("Order") != null)
            {
                var loader = new SortLoader();
                // The Order child becomes Sorts, the list that DataViewHelper puts on the data
                // source when it is non-empty.
                dataView.Sorts = loader.CreateListFromXml(dataViewXml.Element("Order"));
            }

            return dataView;
        }

        public XElement CreateXml(DataView dataView)
        {
            var dataViewXml = new XElement("DataView");

            // SetAttributeValue skips null values, so an unset string produces no attribute rather
            // than an empty one.
            dataViewXml.SetAttributeValue("DataViewDef", dataView.DataViewDef);
            dataViewXml.SetAttributeValue("Name", dataView.Name);
            dataViewXml.SetAttributeValue("Label", dataView.Label);
            dataViewXml.SetAttributeValue("Type", dataView.Type);
            dataViewXml.SetAttributeValue("GroupBy", dataView.GroupBy);
            dataViewXml.SetAttributeValue("AppName", dataView.AppName);
            dataViewXml.SetAttributeValue("ListName", dataView.ListName);
            dataViewXml.SetAttributeValue("IsDefault", dataView.IsDefault);
            dataViewXml.SetAttributeValue("IsEditable", dataView.IsEditable);
            dataViewXml.SetAttributeValue("SelectAction", dataView.SelectAction);
            dataViewXml.SetAttributeValue("DoubleClickAction", dataView.DoubleClickAction);
            dataViewXml.SetAttributeValue("GroupByDataSource", dataView.GroupByDataSource);
            dataViewXml.SetAttributeValue("GroupByLookupListId", dataView.GroupByLookupListId);

            // A null data source writes no DataSource element, and the reader then leaves the
            // property unassigned.
            if (dataView.DataSource != null)
            {
                var loader = new DataSourceLoader();
                dataViewXml.Add(loader.CreateXml(dataView.DataSource));
            }

            var loaderKey = new EntityKeyLoader();
            dataViewXml.Add(loaderKey.CreateXml(dataView.Key));

            // Columns and ColumnsReferences are written whenever non-null, even when empty, while
            // Where and Order below need at least one entry.
            if (dataView.Columns != null)
            {
                // data view columns
                dataViewXml.Add(CreateColumnsXml(dataView.Columns));
            }

            if (dataView.ColumnsReferences != null)
            {
                dataViewXml.Add(CreateDataViewColumnsXml(dataView.ColumnsReferences));
            }

            // Where
            if (dataView.Where != null && dataView.Where.Count > 0)
            {
                // Written under a Where element, which CreateFromXml reads as a direct child.
                var conditionalLoader = new ConditionalLoader();
                dataViewXml.Add(conditionalLoader.CreateXmlFromList(dataView.Where, "Where"));
            }

            // Order By
            if (dataView.Sorts != null && dataView.Sorts.Count > 0)
            {
                var sortLoader = new SortLoader();
                // Sorts go under Order, which CreateFromXml passes to SortLoader.
                dataViewXml.Add(sortLoader.CreateXmlFromList(dataView.Sorts, "Order"));
            }

            return dataViewXml;
        }
    }
}
