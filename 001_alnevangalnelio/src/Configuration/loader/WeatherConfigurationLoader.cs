/*
 * Converts a WeatherConfiguration to and from XML through the LoaderBase hooks. createFromXml
 * fills an instance it is given from an element, and createXml adds child values to an element it
 * is given. The key is a nested element handled by EntityKeyLoader. The schedule is built by
 * WeatherCollectionScheduleLoader, and on load it is rebuilt by parsing the text of the Schedule
 * value as XML.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    /// <summary>
    /// Provides utility methods for converting a WeatherConfiguration to and from XML.
    /// </summary>
    public class WeatherConfigurationLoader : LoaderBase<WeatherConfiguration>
    {
        /// <summary>
        /// Passes the singular and plural names "WeatherConfiguration" and "WeatherConfigurations"
        /// to LoaderBase.
        /// </summary>
        public WeatherConfigurationLoader() : base("WeatherConfiguration", "WeatherConfigurations")
        { }

        #region Base Methods

        protected override void createFromXml(XElement weatherConfigurationXml, WeatherConfiguration weatherConfiguration)
        {
            // A missing Key element gives the configuration a fresh EntityKey, so Key is not left
            // unset after loading.
            if (weatherConfigurationXml.Element("Key") != null)
            {
                var keyLoader = new EntityKeyLoader();
                weatherConfiguration.Key = keyLoader.CreateFromXml(weatherConfigurationXml.Element("Key"));
            }
            else
            {
                weatherConfiguration.Key = new EntityKey();
            }

            // Schedule is read as a string and then parsed, so XElement.Parse throws and the whole
            // load fails when that text is null or not well-formed XML.
            weatherConfiguration.Schedule = new WeatherCollectionScheduleLoader().CreateFromXml(XElement.Parse(weatherConfigurationXml.GetString("Schedule")));
            weatherConfiguration.PostalCode = weatherConfigurationXml.GetString("PostalCode");
            weatherConfiguration.CountryCode = weatherConfigurationXml.GetString("CountryCode");
            weatherConfiguration.IsEnabled = weatherConfigurationXml.GetBool("IsEnabled");
            weatherConfiguration.LastIntake = weatherConfigurationXml.GetDateTime("LastIntake");
            weatherConfiguration.EndDateExists = weatherConfigurationXml.GetBool("EndDateExists");
        }

        protected override void createXml(WeatherConfiguration weatherConfiguration, XElement weatherConfigurationXml)
        {
            var keyLoader = new EntityKeyLoader();
            // Key is written as a nested element built by EntityKeyLoader, which matches the
            // Element("Key") lookup on the read side.
            weatherConfigurationXml.Add(keyLoader.CreateXml(weatherConfiguration.Key));
            weatherConfigurationXml.SetValue("PostalCode", weatherConfiguration.PostalCode);
            weatherConfigurationXml.SetValue("CountryCode", weatherConfiguration.CountryCode);
            weatherConfigurationXml.SetValue("IsEnabled", weatherConfiguration.IsEnabled);
            weatherConfigurationXml.SetValue("LastIntake", weatherConfiguration.LastIntake);
            weatherConfigurationXml.SetValue("EndDateExists", weatherConfiguration.EndDateExists);
            // The schedule element is handed to SetValue, while the read side expects the text of
            // the Schedule value to parse back into XML for WeatherCollectionScheduleLoader.
            weatherConfigurationXml.SetValue("Schedule", new WeatherCollectionScheduleLoader().CreateXml(weatherConfiguration.Schedule));
        }
        #endregion

    }
}
