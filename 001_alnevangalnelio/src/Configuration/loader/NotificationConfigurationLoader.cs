/*
 * Converts a notification configuration, together with its list of notification items, to and from
 * XML. The configuration's key is delegated to EntityKeyLoader, and each item passes through
 * CreateItemFromXml or createNotificationItemXml inside a NotificationItems wrapper. The reader
 * tolerates missing Key and NotificationItems elements. The writer, on its own side, always emits
 * a Key and emits the wrapper only when items exist.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class NotificationConfigurationLoader
    {
        public NotificationConfiguration CreateFromXml(XElement notificationConfigurationXml)
        {
            var notificationConfiguration = new NotificationConfiguration();
            // A fresh EntityKeyLoader is created for each call, so no state is carried between
            // loads.
            var entityKeyLoader = new EntityKeyLoader();

            // The Key is optional on read; when it is absent, Key keeps whatever the
            // NotificationConfiguration constructor gave it.
            if (notificationConfigurationXml.Element("Key") != null)
            {
                notificationConfiguration.Key = entityKeyLoader.CreateFromXml(notificationConfigurationXml.Element("Key"));
            }
            
            // The reader takes TargetEntityId as a long, which matches the (long)0 default used on
            // write.
            notificationConfiguration.TargetEntityId = notificationConfigurationXml.GetLong("TargetEntityId");
            notificationConfiguration.EntityDefName = notificationConfigurationXml.GetString("EntityDefName");

            // Items are appended in document order, and only NotificationItem children of the
            // NotificationItems wrapper are read.
            var configurationItemsXml = notificationConfigurationXml.Element("NotificationItems");
            if (configurationItemsXml != null)
            {
                foreach (var configurationItemXml in configurationItemsXml.Elements("NotificationItem"))
                {
                    var notificationItem = this.CreateItemFromXml(configurationItemXml);
                    notificationConfiguration.NotificationItems.Add(notificationItem);
                }
            }

            return notificationConfiguration;
        }

        public XElement CreateXml(NotificationConfiguration notificationConfiguration)
        {
            var notificationConfigurationXml = new XElement("NotificationConfiguration");
            var entityKeyLoader = new EntityKeyLoader();
            // A Key child is always added here, built from whatever Key holds, whereas
            // CreateFromXml reads one back only if it is present.
            notificationConfigurationXml.Add(entityKeyLoader.CreateXml(notificationConfiguration.Key));

            notificationConfigurationXml.SetValue("EntityDefName", notificationConfiguration.EntityDefName);
            // The cast makes the default a long, so it has the same type as the value passed to
            // the SetValue helper.
            notificationConfigurationXml.SetValue("TargetEntityId", notificationConfiguration.TargetEntityId, (long)0);
            // The items wrapper is written only for a non-empty list, so null and empty both
            // produce XML with no NotificationItems element.
            if (notificationConfiguration.NotificationItems != null && notificationConfiguration.NotificationItems.Count > 0)
            {
                var configurationItemsXml = new XElement("NotificationItems");
                foreach (var configurationItem in notificationConfiguration.NotificationItems)
                {
                    configurationItemsXml.Add(this.createNotificationItemXml(configurationItem));
                }
                notificationConfigurationXml.Add(configurationItemsXml);
            }

            return notificationConfigurationXml;
        }

        /// <summary>
        /// Reads one NotificationItem element; CreateFromXml calls it for each item, and it is also
        /// public for single items. Contact and group fields are plain strings read independently.
        /// </summary>
        public NotificationConfigurationItem CreateItemFromXml(XElement notificationItemConfigurationXml)
        {
            var notificationItemConfiguration = new NotificationConfigurationItem();
            var entityKeyLoader = new EntityKeyLoader();

            // As with the configuration, the item key is read only when a Key element exists.
            if (notificationItemConfigurationXml.Element("Key") != null)
            {
                notificationItemConfiguration.Key = entityKeyLoader.CreateFromXml(notificationItemConfigurationXml.Element("Key"));
            }

            notificationItemConfiguration.ContactKey = notificationItemConfigurationXml.GetString("ContactKey");
            notificationItemConfiguration.ContactName = notificationItemConfigurationXml.GetString("ContactName");
            notificationItemConfiguration.ContactEmail = notificationItemConfigurationXml.GetString("ContactEmail");
            notificationItemConfiguration.GroupPartitionId = notificationItemConfigurationXml.GetString("GroupPartitionId");
            notificationItemConfiguration.GroupName = notificationItemConfigurationXml.GetString("GroupName");
            notificationItemConfiguration.GroupDomainKey = notificationItemConfigurationXml.GetString("GroupDomainKey");
            notificationItemConfiguration.GroupLabel = notificationItemConfigurationXml.GetString("GroupLabel");
            // The XML element is MemberType while the property is MemeberType; both directions use
            // these same names, so the round trip holds.
            notificationItemConfiguration.MemeberType = notificationItemConfigurationXml.GetEnum("MemberType", NotificationMemberType.Default);
            // The Operations element fills NotificationOption and falls back to
            // NotificationOperationType.None, which is passed as the default.
            notificationItemConfiguration.NotificationOption = notificationItemConfigurationXml.GetEnum("Operations", NotificationOperationType.None);

            return notificationItemConfiguration;
        }

        /// <summary>
        /// Builds the NotificationItem element that CreateItemFromXml reads, with the same child
        /// names in the same set.
        /// </summary>
        public XElement createNotificationItemXml(NotificationConfigurationItem notificationItem)
        {
            var itemXml = new XElement("NotificationItem");
            var entityKeyLoader = new EntityKeyLoader();
            itemXml.Add(entityKeyLoader.CreateXml(notificationItem.Key));
            itemXml.SetValue("ContactKey", notificationItem.ContactKey);
            itemXml.SetValue("ContactName", notificationItem.ContactName);
            itemXml.SetValue("ContactEmail", notificationItem.ContactEmail);
            itemXml.SetValue("GroupPartitionId", notificationItem.GroupPartitionId);
            itemXml.SetValue("GroupName", notificationItem.GroupName);
            itemXml.SetValue("GroupDomainKey", notificationItem.GroupDomainKey);
            itemXml.SetValue("GroupLabel", notificationItem.GroupLabel);
            // MemberType is written with plain ToString, while Operations goes through
            // EnumHelper's ToString; the reader uses GetEnum for both.
            itemXml.SetValue("MemberType", notificationItem.MemeberType.ToString());
            itemXml.SetValue("Operations", EnumHelper<NotificationOperationType>.ToString(notificationItem.NotificationOption));

            return itemXml;
        }
    }
}
