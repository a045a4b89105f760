/*
 * Reads and writes a DataViewConfiguration made of a DataViewDefs container of DataViewDef
 * elements and a DataViews container of DataView elements. Each element is handed to
 * DataViewDefLoader or DataViewLoader in document order.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.dataview.loader
{
    public class DataViewConfigurationLoader
    {
        public DataViewConfiguration CreateFromXml(XElement dataViewConfigurationXml)
        {
            var result = new DataViewConfiguration();
            // A missing container is skipped, so the matching list keeps whatever the new
            // configuration starts with; child elements with other names are ignored.
            var dataViewDefsXml = dataViewConfigurationXml.Element("DataViewDefs");
            if (dataViewDefsXml != null)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                foreach (var dataViewDefXml in dataViewDefsXml.Elements("DataViewDef"))
                {
                    result.DataViewsDef.Add(dataViewDefLoader.CreateFromXml(dataViewDefXml));
                }
            }

            var dataViewsXml = dataViewConfigurationXml.Element("DataViews");
            if (dataViewsXml != null)
            {
                var dataViewLoader = new DataViewLoader();
                foreach (var dataViewXml in dataViewsXml.Elements("DataView"))
                {
                    result.DataViews.Add(dataViewLoader.CreateFromXml(dataViewXml));
                }
            }

            return result;
        }

        public XElement CreateXml(DataViewConfiguration dataViewConfiguration)
        {
            var result = new XElement("DataViewConfiguration");

            var dataViewDefs = new XElement("DataViewDefs");
            // Both containers are added even when their lists are empty. Written output therefore
            // always has DataViewDefs and DataViews, and the reader then finds them with no
            // children and adds nothing.
            if (dataViewConfiguration.DataViewsDef.Count > 0)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                foreach (var dataViewDef in dataViewConfiguration.DataViewsDef)
                {
                    dataViewDefs.Add(dataViewDefLoader.CreateXml(dataViewDef));
                }
            }
            result.Add(dataViewDefs);

            var dataViewsXml = new XElement("DataViews");
            if (dataViewConfiguration.DataViews.Count > 0)
            {
                var dataViewLoader = new DataViewLoader();
                foreach (var dataView in dataViewConfiguration.DataViews)
                {
                    dataViewsXml.Add(dataViewLoader.CreateXml(dataView));
                }
            }
            result.Add(dataViewsXml);

            return result;
        }
    }
}
