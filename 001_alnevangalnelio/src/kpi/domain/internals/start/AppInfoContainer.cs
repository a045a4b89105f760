/*
 * Keeps an app's partition id, app name and AppInfo as properties, with setters that return this
 * for chaining. AppInfo is stored as XML that a shared AppInfoLoader produces and parses. The
 * collection class wraps each item through Create.
 */
using System;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.property;
using System.Xml.Linq;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class AppInfoContainer : Propertied
    {
        /// <summary>
        /// Shared loader constructed with a null argument. It is used only to convert AppInfo to
        /// and from XML.
        /// </summary>
        private static AppInfoLoader _appInfoLoader = new AppInfoLoader(null);

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        public AppInfoContainer PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string AppName()
        {
            return Properties.String("AppName");
        }

        public AppInfoContainer AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        /// <summary>
        /// Missing or empty XML gives null. Otherwise each call parses the XML and builds a fresh
        /// AppInfo, so changes to the result are not kept unless it is passed back to the setter.
        /// </summary>
        public AppInfo AppInfo()
        {
            var xml = Properties.String("AppInfo");
            if (String.IsNullOrEmpty(xml))
            {
                return null;
            }
            return _appInfoLoader.CreateFromXml(XElement.Parse(xml));
        }

        /// <summary>
        /// Null is stored as an empty string, which the getter maps back to null.
        /// </summary>
        public AppInfoContainer AppInfo(AppInfo info)
        {
            if(info == null)
            {
                Properties.String("AppInfo", "");
            }
            else
            {
                string xml = _appInfoLoader.CreateXml(info).ToString();
                Properties.String("AppInfo", xml);
            }
            return this;
        }

        public AppInfoContainer() : base(nameof(AppInfoContainer))
        {
        }

        public AppInfoContainer(PropertyCollection properties) : base(properties)
        {
        }

        public static AppInfoContainer Create(PropertyCollection properties)
        {
            return new AppInfoContainer(properties);
        }
    }

    public class AppInfoContainerCollection : PropertiedCollection<AppInfoContainer>
    {
        public AppInfoContainerCollection(string name) : base(name, AppInfoContainer.Create)
        {
        }

        public AppInfoContainerCollection(PropertyCollection properties) : base(properties, AppInfoContainer.Create)
        {
        }
    }
}
