/*
 * Reads and writes the XML for a DataSourceSelectAutoNumber, which pairs a data source name and
 * full select path with an auto-number definition and a set of dependency select paths. Both
 * nested parts are stored as raw property collections rather than through their own loaders.
 */
using alnevan.galnelio.autonumber;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.data.loader
{
    public class DataSourceSelectAutoNumberLoader : LoaderBase<DataSourceSelectAutoNumber>
    {
        public DataSourceSelectAutoNumberLoader()
            : base(DataSourceXml.DataSourceSelectAutoNumber, DataSourceSelectAutoNumberXml.DataSourceSelectAutoNumbers)
        {
        }

        /// <summary>
        /// Both nested parts are optional. Each is wrapped in a PropertyCollection with an empty
        /// prefix only when its element exists, so an absent element leaves that property as the
        /// new object set it.
        /// </summary>
        protected override void createFromXml(XElement dataSourceSelectAutoNumberXml, DataSourceSelectAutoNumber dataSourceSelectAutoNumber)
        {
            dataSourceSelectAutoNumber.DataSourceName = dataSourceSelectAutoNumberXml.GetString(DataSourceXml.DataSourceName);
            dataSourceSelectAutoNumber.FullSelectPath = dataSourceSelectAutoNumberXml.GetString(DataSourceXml.FullSelectPath);

            XElement autoNumberXml = dataSourceSelectAutoNumberXml.Element(DataSourceXml.AutoNumber);
            if (autoNumberXml != null)
            {
                PropertyCollection properties = new PropertyCollection(autoNumberXml,string.Empty);
                dataSourceSelectAutoNumber.AutoNumber = new AutoNumber(properties);
            }

            XElement dependencySelectPathsXml = dataSourceSelectAutoNumberXml.Element(DataSourceXml.DependencySelectPaths);
            if (dependencySelectPathsXml != null)
            {
                PropertyCollection properties = new PropertyCollection(dependencySelectPathsXml,string.Empty);
                dataSourceSelectAutoNumber.DependencySelectPaths = new DependencyRelationshipCollection(properties);
            }
        }

        protected override void createXml(DataSourceSelectAutoNumber dataSourceSelectAutoNumber, XElement dataSourceSelectAutoNumberXml)
        {
            dataSourceSelectAutoNumberXml.SetValue(DataSourceXml.DataSourceName, dataSourceSelectAutoNumber.DataSourceName);
            dataSourceSelectAutoNumberXml.SetValue(DataSourceXml.FullSelectPath, dataSourceSelectAutoNumber.FullSelectPath);

            if (dataSourceSelectAutoNumber.AutoNumber != null)
            {
                // The property XML is renamed to DataSourceXml.AutoNumber before it is added,
                // because createFromXml finds this section by that name.
                XElement autoNumberXml = dataSourceSelectAutoNumber.AutoNumber.Properties.CreateXml();
                autoNumberXml.Name = DataSourceXml.AutoNumber;
                dataSourceSelectAutoNumberXml.Add(autoNumberXml);
            }
            // Written only when the collection is non-null and holds at least one entry. Unlike
            // AutoNumber, it is added under whatever name the property collection's CreateXml
            // gives it.
            if (dataSourceSelectAutoNumber.DependencySelectPaths != null && dataSourceSelectAutoNumber.DependencySelectPaths.Any())
            {
                XElement dependencySelectPathsXml = dataSourceSelectAutoNumber.DependencySelectPaths.Properties.CreateXml();
                dataSourceSelectAutoNumberXml.Add(dependencySelectPathsXml);
            }
        }
    }
}
