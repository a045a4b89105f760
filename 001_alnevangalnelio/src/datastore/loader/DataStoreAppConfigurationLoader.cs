/*
 * Converts one app's data store configuration between the object and a DataStoreAppConfiguration
 * XML element. Reading takes the key, name, label and enabled flag, and turns a
 * DataStoreAppConfiguration.Tables child into a property-backed table collection. Writing emits
 * the key when present, the same scalar values and, when tables exist, the collection's own XML.
 * DataStoreConfigurationLoader calls it once for each app.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
    public class DataStoreAppConfigurationLoader
    {
        public DataStoreAppConfiguration CreateFromXml(XElement dataStoreAppConfigurationXml)
        {
            DataStoreAppConfiguration dataStoreAppConfiguration = new DataStoreAppConfiguration();

            var keyXml = dataStoreAppConfigurationXml.Element("Key");

            // A missing Key element produces a new empty EntityKey instead of null, so a later
            // CreateXml still writes a key.
            dataStoreAppConfiguration.Key = keyXml != null ?
                new EntityKeyLoader().CreateFromXml(keyXml) :
                new alnevan.galnelio.entity.EntityKey();

            dataStoreAppConfiguration.AppName = dataStoreAppConfigurationXml.GetString("AppName");
            dataStoreAppConfiguration.AppLabel = dataStoreAppConfigurationXml.GetString("AppLabel");
            dataStoreAppConfiguration.IsEnabled = dataStoreAppConfigurationXml.GetBool("IsEnabled");

            XElement TablesXml = dataStoreAppConfigurationXml.Element("DataStoreAppConfiguration.Tables");
            // Without this element the constructor's empty collection stays in place, so Tables is
            // not null after loading.
            if (TablesXml != null)
            {
                PropertyCollection properties = new PropertyCollection(TablesXml);
                // The table entries are built over the properties parsed from that element.
                dataStoreAppConfiguration.Tables = new PropertiedCollection<DataStoreAppConfigurationTable>(properties);
            }

            return dataStoreAppConfiguration;
        }

        public XElement CreateXml(DataStoreAppConfiguration dataStoreAppConfiguration)
        {
            XElement dataStoreAppConfigurationXml = new XElement("DataStoreAppConfiguration");

            if (dataStoreAppConfiguration.Key != null)
            {
                dataStoreAppConfigurationXml.Add(
                        new EntityKeyLoader().CreateXml(dataStoreAppConfiguration.Key));
            }

            dataStoreAppConfigurationXml.SetValue("AppName", dataStoreAppConfiguration.AppName);
            dataStoreAppConfigurationXml.SetValue("AppLabel", dataStoreAppConfiguration.AppLabel);

            dataStoreAppConfigurationXml.SetValue("IsEnabled", dataStoreAppConfiguration.IsEnabled, false);

            // An empty collection writes no tables element, and reading that XML back gives the
            // same empty collection.
            if (dataStoreAppConfiguration.Tables != null && dataStoreAppConfiguration.Tables.Count() > 0)
            {
                XElement TablesXml = dataStoreAppConfiguration.Tables.Properties.CreateXml("DataStoreAppConfiguration");
                dataStoreAppConfigurationXml.Add(TablesXml);
            }

            return dataStoreAppConfigurationXml;
        }
    }
}
