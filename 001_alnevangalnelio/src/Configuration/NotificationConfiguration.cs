/*
 * Groups the notification items configured for one entity definition and target entity under an
 * EntityKey. The copy constructor makes a deep copy with new item objects. Its copyKeys flag
 * decides whether the copy keeps the source's keys or gets fresh empty ones.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    using System.Collections.Generic;

    public class NotificationConfiguration 
    {
        private EntityKey _key;
        private long _targetEntityId;
        private string _entityDefName;
        private List<NotificationConfigurationItem> _notificationItems;

        /// <summary>
        /// A new instance starts with an empty key and an empty item list, never null.
        /// </summary>
        public NotificationConfiguration()
        {
            Key = new EntityKey();
            NotificationItems = new List<NotificationConfigurationItem>();
        }

        /// <summary>
        /// With copyKeys false, or a null source key, the copy gets a new EntityKey. The same flag
        /// is passed to every item, so keys are kept or reset the same way across the whole tree. A
        /// null source item list gives an empty list rather than null.
        /// </summary>
        public NotificationConfiguration(NotificationConfiguration notificationConfiguration, bool copyKeys)
        {
            TargetEntityId = notificationConfiguration.TargetEntityId;
            EntityDefName = notificationConfiguration.EntityDefName;
            Key = copyKeys && notificationConfiguration.Key != null ? new EntityKey(notificationConfiguration.Key) : new EntityKey();
            NotificationItems = new List<NotificationConfigurationItem>();
            if (notificationConfiguration.NotificationItems != null)
            {
                foreach (NotificationConfigurationItem notificationConfigurationItem in notificationConfiguration.NotificationItems)
                {
                    NotificationItems.Add(new NotificationConfigurationItem(notificationConfigurationItem, copyKeys));
                }
            }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public long TargetEntityId
        {
            get { return _targetEntityId; }
            set { _targetEntityId = value; }
        }
        
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }
        
        public List<NotificationConfigurationItem> NotificationItems
        {
            get { return _notificationItems; }
            set { _notificationItems = value; }
        }

    }
}
