/*
 * Wraps a property collection so that an app's domain key, app name, partition id and
 * configuration are stored as named properties. Each getter reads one property; each setter writes
 * it and returns this, so setters can be chained. The configuration object is kept as an XML
 * string and converted through a shared AppConfigurationLoader on every read and write.
 * AppConfigurationContainerCollection builds its items through the static Create factory.
 */
using System;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.property;
using System.Xml.Linq;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class AppConfigurationContainer : Propertied
    {

        /// <summary>
        /// One loader shared by all instances, used to convert between AppConfiguration and
        /// XElement.
        /// </summary>
        private static AppConfigurationLoader _configurationLoader = new AppConfigurationLoader();

        public string DomainKey()
        {
            return Properties.String("DomainKey");
        }

        public AppConfigurationContainer DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public string AppName()
        {
            return Properties.String("AppName");
        }

        public AppConfigurationContainer AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        public AppConfigurationContainer PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        /// <summary>
        /// Parses the XML on every call and returns a new object each time. A missing or empty
        /// string yields null, so a null stored through the setter reads back as null.
        /// </summary>
        public AppConfiguration AppConfiguration()
        {
            var xml = Properties.String("AppConfiguration");
            if (String.IsNullOrEmpty(xml))
            {
                return null;
            }
            return _configurationLoader.CreateFromXml(XElement.Parse(xml));
        }

        /// <summary>
        /// Null is stored as an empty string rather than removed, and the getter maps the empty
        /// string back to null.
        /// </summary>
        public AppConfigurationContainer AppConfiguration(AppConfiguration appConfiguration)
        {
            if(appConfiguration == null)
            {
                Properties.String("AppConfiguration", "");
            }
            else
            {
                string xml = _configurationLoader.CreateXml(appConfiguration).ToString();
                Properties.String("AppConfiguration", xml);
            }
            return this;
        }

        /// <summary>
        /// Passes the class name to the base constructor.
        /// </summary>
        public AppConfigurationContainer() : base(nameof(AppConfigurationContainer))
        {
        }

        public AppConfigurationContainer(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Factory handed to the collection so that it can wrap each stored property collection.
        /// </summary>
        public static AppConfigurationContainer Create(PropertyCollection properties)
        {
            return new AppConfigurationContainer(properties);
        }
    }

    public class AppConfigurationContainerCollection : PropertiedCollection<AppConfigurationContainer>
    {
        public AppConfigurationContainerCollection(string name) : base(name, AppConfigurationContainer.Create)
        {
        }

        public AppConfigurationContainerCollection(PropertyCollection properties) : base(properties, AppConfigurationContainer.Create)
        {
        }
    }
}
