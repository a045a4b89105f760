/*
 * Maps a configurable app (its name, label, enabled flag and list visibility) to and from XML,
 * along with its configurations and app lists. The nested lists go through an
 * AppConfigurationLoader and an AppListLoader held in static fields, so every
 * ConfigurableAppLoader instance shares the same two loaders.
 */
using alnevan.galnelio.applist;
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class ConfigurableAppLoader : LoaderBase<ConfigurableApp>
    {
        private static AppConfigurationLoader _appConfigurationLoader;
        private static AppListLoader _appListLoader;

        /// <summary>
        /// The static constructor creates both shared loaders once, before the first use of this
        /// type.
        /// </summary>
        static ConfigurableAppLoader()
        {
            _appConfigurationLoader = new AppConfigurationLoader();
            _appListLoader = new AppListLoader();
        }

        public ConfigurableAppLoader() : base("ConfigurableApp", "ConfigurableApps")
        {

        }

        protected override void createFromXml(XElement configurableAppXml, ConfigurableApp configurableApp)
        {
            configurableApp.AppName = configurableAppXml.GetString("AppName");
            configurableApp.Label = configurableAppXml.GetString("Label");
            configurableApp.IsEnabled = configurableAppXml.GetBool("IsEnabled");
            // ListVisibility is always written as text, so the Default fallback only applies when
            // the element is missing.
            configurableApp.ListVisibility = configurableAppXml.GetEnum("ListVisibility", ListVisibilityType.Default);

            XElement configurationsXml = configurableAppXml.Element("Configurations");
            if(configurationsXml != null)
            {
                // Configurations and Lists are appended to the app's existing collections, so
                // reading into an object that already has entries keeps them.
                configurableApp.Configurations.AddRange(_appConfigurationLoader.CreateListFromXml(configurationsXml));
            }

            XElement appListsXml = configurableAppXml.Element("Lists");
            if (appListsXml != null)
            {
                configurableApp.Lists.AddRange(_appListLoader.CreateListFromXml(appListsXml));
            }
        }

        protected override void createXml(ConfigurableApp configurableApp, XElement configurableAppXml)
        {
            configurableAppXml.SetValue("AppName", configurableApp.AppName);
            configurableAppXml.SetValue("Label", configurableApp.Label);
            configurableAppXml.SetValue("IsEnabled", configurableApp.IsEnabled, false);
            configurableAppXml.SetValue("ListVisibility", configurableApp.ListVisibility.ToString());

            if (configurableApp.Configurations != null && configurableApp.Configurations.Any())
            {
                // The list element names are given explicitly as Configurations and Lists, the
                // names the reader looks up, and empty collections write nothing.
                configurableAppXml.Add(_appConfigurationLoader.CreateListXml(configurableApp.Configurations, "Configurations"));
            }

            if (configurableApp.Lists != null && configurableApp.Lists.Any())
            {
                configurableAppXml.Add(_appListLoader.CreateListXml(configurableApp.Lists, "Lists"));
            }
        }
    }
}
