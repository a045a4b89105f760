/*
 * Holds a data source name, an EntitySet and a list of notification entity definition names as
 * properties, with chainable setters. The EntitySet is saved as XML through a shared
 * EntitySetLoader and rebuilt on every read. An empty string stands for null.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class EntitySetContainer : Propertied
    {
        /// <summary>
        /// Loader shared by all instances, used to convert between EntitySet and XElement.
        /// </summary>
        private static EntitySetLoader _entitySetLoader = new EntitySetLoader();

        public string DataSourceName()
        {
            return Properties.String("DataSourceName");
        }

        public EntitySetContainer DataSourceName(string dataSourceName)
        {
            Properties.String("DataSourceName", dataSourceName);
            return this;
        }

        /// <summary>
        /// Parses the stored XML on each call. Changes to the returned object are not stored unless
        /// it is passed back to the setter.
        /// </summary>
        public EntitySet EntitySet()
        {
            var xml = Properties.String("EntitySet");
            if (String.IsNullOrEmpty(xml))
            {
                return null;
            }
            var xElement = XElement.Parse(xml);
            return _entitySetLoader.CreateFromXml(xElement);
        }

        /// <summary>
        /// Null is stored as an empty string, which the getter turns back into null.
        /// </summary>
        public EntitySetContainer EntitySet(EntitySet entitySet)
        {
            if(entitySet == null)
            {
                Properties.String("EntitySet", "");
            }
            else
            {
                XElement xml = _entitySetLoader.CreateXml(entitySet);
                Properties.String("EntitySet", xml.ToString());
            }
            return this;
        }

        /// <summary>
        /// The getter and the setter both pass true as the second Strings argument, so the list is
        /// written and read with the same flag.
        /// </summary>
        public IEnumerable<string> NotificationEntityDefs()
        {
            return Properties.Strings("NotificationEntityDefs", true);
        }

        public EntitySetContainer NotificationEntityDefs(IEnumerable<string> notificationEntityDefs)
        {
            Properties.Strings("NotificationEntityDefs", notificationEntityDefs, true);
            return this;
        }

        public EntitySetContainer() : base(nameof(EntitySetContainer))
        {
        }

        public EntitySetContainer(PropertyCollection properties) : base(properties)
        {
        }

        public static EntitySetContainer Create(PropertyCollection properties)
        {
            return new EntitySetContainer(properties);
        }
    }
}
