using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.weather.loader
{
    public class EntityWeatherConfigurationLoader
    {
        /// <summary>
        /// Creates a EntityWeatherConfiguration from the supplied XML
        /// </summary>
        /// <param name="entityWeatherConfigurationXml">the entity weather configuration XML</param>
        /// <returns>the EntityWeatherConfiguration</returns>
        public EntityWeatherConfiguration CreateFromXml(XElement entityWeatherConfigurationXml)
        {
            // Elements missing from the XML are left to whatever GetString returns for them.
            EntityWeatherConfiguration entityWeatherConfiguration = new EntityWeatherConfiguration();
            entityWeatherConfiguration.EntityDefName = entityWeatherConfigurationXml.GetString("EntityDefName");
            entityWeatherConfiguration.DisplayName = entityWeatherConfigurationXml.GetString("DisplayName");
            entityWeatherConfiguration.Schedule = entityWeatherConfigurationXml.GetString("Schedule"); 
            
            // The container is optional; without it the configuration has no weather conditions.
            var weatherConditionsElement = entityWeatherConfigurationXml.Element("WeatherConfigurations");
            if (weatherConditionsElement != null)
            {
                var loader = new WeatherConditionsLoader();
                // Each child of the container is read as a weather conditions entry, whatever
                // element name the WeatherConditionsLoader used when CreateXml wrote it.
                foreach (var weatherConditionsXml in weatherConditionsElement.Elements())
                {
                    entityWeatherConfiguration.WeatherConditions.Add(loader.CreateFromXml(weatherConditionsXml));
                }
            }
            return entityWeatherConfiguration;
        }
        
        /// <summary>
        /// Creates XML from the supplied EntityWeatherConfiguration
        /// </summary>
        /// <param name="entityWeatherConfiguration">the EntityWeatherConfiguration</param>
        /// <returns>weather entity XML</returns>
        public XElement CreateXml(EntityWeatherConfiguration entityWeatherConfiguration)
        {
            var entityWeatherConfigurationXml = new XElement("EntityWeatherConfiguration");
            entityWeatherConfigurationXml.SetValue("EntityDefName", entityWeatherConfiguration.EntityDefName);
            entityWeatherConfigurationXml.SetValue("DisplayName", entityWeatherConfiguration.DisplayName);
            entityWeatherConfigurationXml.SetValue("Schedule", entityWeatherConfiguration.Schedule); 
            // The container is only written when there are conditions, which CreateFromXml reads
            // back as an empty list.
            if (entityWeatherConfiguration.WeatherConditions.Count > 0)
            {
                var conditionsElement = new XElement("WeatherConfigurations");
                var loader = new WeatherConditionsLoader();
                foreach (var weatherConditions in entityWeatherConfiguration.WeatherConditions)
                {
                    conditionsElement.Add(loader.CreateXml(weatherConditions));
                }
                entityWeatherConfigurationXml.Add(conditionsElement);
            }
            return entityWeatherConfigurationXml;
        }
        
        /// <summary>
        /// Creates a list of EntityWeatherConfigurations from the supplied XML
        /// </summary>
        /// <param name="entityweatherConfigurationXml">the weather entity configuration Xml</param>
        /// <returns>the list of EntityWeatherConfigurations</returns>
        public List<EntityWeatherConfiguration> CreateListFromXml(XElement entityweatherConfigurationXml)
        {
            var entityWeatherConfigurations = new List<EntityWeatherConfiguration>();
            // Only direct EntityWeatherConfiguration children are read; other elements are
            // ignored.
            foreach (var entityWeatherConfigurationXml in entityweatherConfigurationXml.Elements("EntityWeatherConfiguration"))
            {
                entityWeatherConfigurations.Add(this.CreateFromXml(entityWeatherConfigurationXml));
            }
            return entityWeatherConfigurations;
        }

        /// <summary>
        /// Creates XML configurations from the supplied WeatherConfigurations
        /// </summary>
        /// <param name="entityWeatherConfigurations">the EntityWeatherConfigurations</param>
        /// <returns>the entity weather configuration xml</returns>
        public IEnumerable<XElement> CreateListXml(IEnumerable<EntityWeatherConfiguration> entityWeatherConfigurations)
        {
            // Lazy: nothing is built until the result is enumerated, and each enumeration builds
            // new elements.
            foreach (var entityWeatherConfiguration in entityWeatherConfigurations)
            {
                yield return CreateXml(entityWeatherConfiguration);
            }
        }
    }
}
