/*
 * Data holder for one notification recipient entry. It holds the operation type it applies to, an
 * EntityKey, contact fields, group fields and a member type. The parameterless constructor starts
 * with an empty EntityKey. The copy constructor copies every value and either clones or resets the
 * key.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class NotificationConfigurationItem
    {
        private NotificationOperationType _notificationOption;
        private EntityKey _key;
        private string _contactKey;
        private string _contactName;
        private string _contactEmail;
        private string _groupPartitionId;
        private string _groupName;
        private string _groupLabel;
        private string _groupDomainKey;
        private NotificationMemberType _memeberType;

        public NotificationConfigurationItem()
        {
            Key = new EntityKey();
        }

        /// <summary>
        /// String and enum-typed values are copied directly; only the key gets special handling.
        /// For example, copying an item with copyKeys false gives the same contact and group data
        /// under a new empty EntityKey. With copyKeys true and a non-null source key, the copy gets
        /// a separate EntityKey built from that key. Strings cannot change in place, so sharing
        /// them with the source is harmless.
        /// </summary>
        public NotificationConfigurationItem(NotificationConfigurationItem notificationConfigurationItem, bool copyKeys)
        {
            NotificationOption = notificationConfigurationItem.NotificationOption;
            ContactKey = notificationConfigurationItem.ContactKey;
            ContactName = notificationConfigurationItem.ContactName;
            ContactEmail = notificationConfigurationItem.ContactEmail;
            GroupPartitionId = notificationConfigurationItem.GroupPartitionId;
            GroupName = notificationConfigurationItem.GroupName;
            GroupLabel = notificationConfigurationItem.GroupLabel;
            GroupDomainKey = notificationConfigurationItem.GroupDomainKey;
            MemeberType = notificationConfigurationItem.MemeberType;

            // The key is set last, after all other values.
            Key = copyKeys && notificationConfigurationItem.Key != null ? new EntityKey(notificationConfigurationItem.Key) : new EntityKey();
        }

        public NotificationOperationType NotificationOption
        {
            get { return _notificationOption; }
            set { _notificationOption = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string ContactKey
        {
            get { return _contactKey; }
            set { _contactKey = value; }
        }

        public string ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        public string ContactEmail
        {
            get { return _contactEmail; }
            set { _contactEmail = value; }
        }

        /// <summary>
        /// Held as a string, unlike the long partition ids that the controllers pass as command
        /// parameters.
        /// </summary>
        public string GroupPartitionId
        {
            get { return _groupPartitionId; }
            set { _groupPartitionId = value; }
        }

        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        public string GroupLabel
        {
            get { return _groupLabel; }
            set { _groupLabel = value; }
        }

        public string GroupDomainKey
        {
            get { return _groupDomainKey; }
            set { _groupDomainKey = value; }
        }
        
        public NotificationMemberType MemeberType
        {
            get { return _memeberType; }
            set { _memeberType = value; }
        }
    }
}
