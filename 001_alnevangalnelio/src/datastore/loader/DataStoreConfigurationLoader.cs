/*
 * Converts a data store configuration between the object and a DataStoreConfiguration XML element,
 * with one DataStoreAppConfiguration element per app nested under DataStoreAppConfigurations.
 * DataStoreController uses CreateFromXml on the server's reply and CreateXml to build the
 * Configuration parameter for saving and for password changes. Reading tolerates missing elements,
 * and writing leaves out empty database strings and an empty app list.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
    public class DataStoreConfigurationLoader
    {
        public DataStoreConfiguration CreateFromXml(XElement dataStoreConfigurationXml)
        {
            DataStoreConfiguration dataStoreConfiguration = new DataStoreConfiguration();

            var keyXml = dataStoreConfigurationXml.Element("Key");

            // A missing Key produces a new empty EntityKey, not null, so a later CreateXml still
            // writes a key element.
            dataStoreConfiguration.Key = keyXml != null ?
                new EntityKeyLoader().CreateFromXml(keyXml) :
                new alnevan.galnelio.entity.EntityKey();
            
            dataStoreConfiguration.IsEnabled = dataStoreConfigurationXml.GetBool("IsEnabled");

            dataStoreConfiguration.DatabaseServerNamePublic = dataStoreConfigurationXml.GetString("DatabaseServerNamePublic", null);
            dataStoreConfiguration.DatabaseName = dataStoreConfigurationXml.GetString("DatabaseName", null);
            dataStoreConfiguration.DatabaseUserName = dataStoreConfigurationXml.GetString("DatabaseUserName", null);
            dataStoreConfiguration.DatabasePassword = dataStoreConfigurationXml.GetString("DatabasePassword", null);

            var dataStoreAppConfigurationsXml = dataStoreConfigurationXml.Element("DataStoreAppConfigurations");
            if (dataStoreAppConfigurationsXml != null)
            {
                var dataStoreAppConfigLoader = new DataStoreAppConfigurationLoader();
                // Only direct DataStoreAppConfiguration children count. They are added in document
                // order, and the shared app loader parses each one separately.
                foreach (var dataStoreAppConfigXml in dataStoreAppConfigurationsXml.Elements("DataStoreAppConfiguration"))
                {
                    // Appends to the list the DataStoreConfiguration constructor created, so no
                    // null check is needed.
                    dataStoreConfiguration.DataStoreAppConfigs.Add(dataStoreAppConfigLoader.CreateFromXml(dataStoreAppConfigXml));
                }
            }
                     
            return dataStoreConfiguration;
        }

        public XElement CreateXml(DataStoreConfiguration dataStoreConfiguration)
        {
            XElement dataStoreConfigurationXml = new XElement("DataStoreConfiguration");

            if (dataStoreConfiguration.Key != null)
            {
                dataStoreConfigurationXml.Add(
                        new EntityKeyLoader().CreateXml(dataStoreConfiguration.Key));
            }
         
            dataStoreConfigurationXml.SetValue("IsEnabled", dataStoreConfiguration.IsEnabled, false);

            // Null and empty strings are both left out, so clearing a setting removes its element
            // instead of writing an empty one.
            if (!string.IsNullOrEmpty(dataStoreConfiguration.DatabaseServerNamePublic))
            {
                dataStoreConfigurationXml.SetValue(
                    "DatabaseServerNamePublic", dataStoreConfiguration.DatabaseServerNamePublic);
            }
            if (!string.IsNullOrEmpty(dataStoreConfiguration.DatabaseName))
            {
                dataStoreConfigurationXml.SetValue(
                    "DatabaseName", dataStoreConfiguration.DatabaseName);
            }
            if (!string.IsNullOrEmpty(dataStoreConfiguration.DatabaseUserName))
            {
                dataStoreConfigurationXml.SetValue(
                    "DatabaseUserName", dataStoreConfiguration.DatabaseUserName);
            }
            // The password follows the same rule. When set, it is written as plain element
            // content, which is how SaveConfiguration and ChangePassword send it.
            if (!string.IsNullOrEmpty(dataStoreConfiguration.DatabasePassword))
            {
                dataStoreConfigurationXml.SetValue(
                    "DatabasePassword", dataStoreConfiguration.DatabasePassword);
            }

            // A null or empty list writes no DataStoreAppConfigurations element, and reading that
            // XML back gives the constructor's empty list.
            if (dataStoreConfiguration.DataStoreAppConfigs != null && dataStoreConfiguration.DataStoreAppConfigs.Any())
            {
                var DataStoreAppConfigsXml = new XElement("DataStoreAppConfigurations");
                var dataStoreAppConfigLoader = new DataStoreAppConfigurationLoader();

                foreach (var dataStoreAppConfig in dataStoreConfiguration.DataStoreAppConfigs)
                {
                    DataStoreAppConfigsXml.Add(dataStoreAppConfigLoader.CreateXml(dataStoreAppConfig));
                }

                dataStoreConfigurationXml.Add(DataStoreAppConfigsXml);
            }

            return dataStoreConfigurationXml;
        }
    }
}
