/*
 * Property-backed data types for domain notifications. NotificationSubscription describes what a
 * client watches: a domain, a partition, an entity definition, specific entity IDs and a marker.
 * NotifiedItem describes one change reported back. Every value lives in the inherited property
 * collection under a key equal to its method name, with same-named getter and setter pairs, and
 * each setter returns the instance for chaining. The two collection classes give
 * PropertiedCollection a root name and an item factory, which lets a PropertyCollection parsed
 * from a reply become typed items, as DomainNotificationController does with "NotifiedItems".
 */
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.domainnotification
{
    /// <summary>
    /// One subscription entry. A default instance starts an empty property collection named
    /// "Subscription", while one built from an existing PropertyCollection reads whatever keys it
    /// already contains.
    /// </summary>
    public class NotificationSubscription : Propertied
    {
        #region Public Properties (9)

		
		/// <summary>
		/// EnumOrNull gives null when no scope is stored, so callers can tell an unset scope from
		/// any real value; the setter accepts only a non-nullable value.
		/// </summary>
		public SubscriptionPartitionScope? PartitionScope()
        {
            return Properties.EnumOrNull<SubscriptionPartitionScope>("PartitionScope");
        }


		public NotificationSubscription PartitionScope(SubscriptionPartitionScope partitionScope)
        {
            Properties.Enum("PartitionScope", partitionScope);
            return this;
        }

		public string DomainKey()
        {
            return Properties.String("DomainKey");
        }
        public NotificationSubscription DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public string DomainShareId()
        {
            return Properties.String("DomainShareId");
        }
        public NotificationSubscription DomainShareId(string domainShareId)
        {
            Properties.String("DomainShareId", domainShareId);
            return this;
        }
         
        /// <summary>
        /// The partition can be named by a numeric ID and by a string key; they are stored under
        /// separate keys, and setting one does not touch the other.
        /// </summary>
        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        public NotificationSubscription PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string PartitionKey()
        {
            return Properties.String("PartitionKey");
        }
        public NotificationSubscription PartitionKey(string partitionKey)
        {
            Properties.String("PartitionKey", partitionKey);
            return this;
        }

        /// <summary>
        /// The monitored entity IDs are kept as a list of longs under the single
        /// "EntityIdsToMonitor" key rather than as separate entries.
        /// </summary>
        public IEnumerable<long> EntityIdsToMonitor()
        {
            return Properties.Longs("EntityIdsToMonitor");
        }
        public NotificationSubscription EntityIdsToMonitor(IEnumerable<long> entityIdsToMontior)
        {
            Properties.Longs("EntityIdsToMonitor", entityIdsToMontior);
            return this;
        }
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }
        public NotificationSubscription EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        public string Identifier()
        {
            return Properties.String("Identifier");
        }
        public NotificationSubscription Identifier(string identifier)
        {
            Properties.String("Identifier", identifier);
            return this;
        }

        /// <summary>
        /// Stored as a nullable long under "Marker"; NotifiedItem keeps a value under the same key
        /// name.
        /// </summary>
        public long? Marker()
        {
            return Properties.LongOrDefault("Marker");
        }

        public NotificationSubscription Marker(long? partitionId)
        {
            Properties.Long("Marker", partitionId);
            return this;
        }

        #endregion Public Properties

        #region Constructors (2)
        /// <summary>
        /// Starts a fresh property collection under the name held in Names.Subscription.
        /// </summary>
        public NotificationSubscription()
            : base(Names.Subscription)
        {
        }

        public NotificationSubscription(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion Constructors

        #region Public Factory Methods (1)
        /// <summary>
        /// Has the factory shape PropertiedCollection takes, so NotificationSubscriptionCollection
        /// can turn each stored item into a subscription.
        /// </summary>
        public static NotificationSubscription Create(PropertyCollection properties)
        {
            return new NotificationSubscription(properties);
        }
        #endregion Public Factory Methods

        #region Nested Types (1)

        public static class Names
        {
            #region Public Constants (1)
            /// <summary>
            /// The Set property Name
            /// </summary>
            public const string Subscription = "Subscription";
            #endregion Public Constants
        }
        #endregion Nested Types
    }

    /// <summary>
    /// Typed list of subscriptions; its Definition is what DomainNotificationController encodes
    /// into the Check command.
    /// </summary>
    public class NotificationSubscriptionCollection : PropertiedCollection<NotificationSubscription>
    {
        /// <summary>
        /// A new collection is named "Subscriptions", and each of its items is created through
        /// NotificationSubscription.Create.
        /// </summary>
        public NotificationSubscriptionCollection()
            : base(NotificationSubscriptionCollection.Names.Subscriptions, NotificationSubscription.Create)
        {
        }

        /// <summary>
        /// Wraps an existing property collection, turning each of its items into a
        /// NotificationSubscription.
        /// </summary>
        public NotificationSubscriptionCollection(PropertyCollection properties)
            : base(properties, NotificationSubscription.Create)
        {
        }

        public static class Names
        {
            /// <summary>
            /// The Set property Name
            /// </summary>
            public const string Subscriptions = "Subscriptions";
        }
    }

    /// <summary>
    /// One reported change. It carries the same domain, partition, entity-definition, identifier
    /// and marker keys as a subscription, plus the changed entity's ID, a domain partition ID, a
    /// marker type and a hub path.
    /// </summary>
    public class NotifiedItem : Propertied
    {
        #region Public Properties (10)

		
		public string DomainKey()
        {
            return Properties.String("DomainKey");
        }

		public NotifiedItem DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

		public long? Marker()
        {
            return Properties.LongOrDefault("Marker");
        }


		public NotifiedItem Marker(long? partitionId)
        {
            Properties.Long("Marker", partitionId);
            return this;
        }

		public long? EntityId()
        {
            return Properties.LongOrDefault("EntityId");
        }

        public NotifiedItem EntityId(long? entityId)
        {
            Properties.Long("EntityId", entityId);
            return this;
        }

		public string Identifier()
        {
            return Properties.String("Identifier");
        }
        public NotifiedItem Identifier(string identifier)
        {
            Properties.String("Identifier", identifier);
            return this;
        }
         
        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        public NotifiedItem PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string PartitionKey()
        {
            return Properties.String("PartitionKey");
        }
        public NotifiedItem PartitionKey(string partitionKey)
        {
            Properties.String("PartitionKey", partitionKey);
            return this;
        }

		public long? DomainPartitionId()
        {
            return Properties.LongOrDefault("DomainPartitionId");
        }

        public NotifiedItem DomainPartitionId(long? domainPartitionId)
        {
            Properties.Long("DomainPartitionId", domainPartitionId);
            return this;
        }

		public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }
        public NotifiedItem EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

		public string MarkerType()
        {
            return Properties.String("MarkerType");
        }
        public NotifiedItem MarkerType(string markerType)
        {
            Properties.String("MarkerType", markerType);
            return this;
        }

		public string HubPath()
        {
            return Properties.String("HubPath");
        }
        public NotifiedItem HubPath(string hubPath)
        {
            Properties.String("HubPath", hubPath);
            return this;
        }
         
        #endregion Public Properties

        #region Constructors (3)
        public NotifiedItem()
            : base(Names.NotifiedItem)
        {
        }
        /// <summary>
        /// Calls the default constructor first so a named property collection exists, then stores
        /// seven values. Entity ID, partition ID and marker are always set from their non-nullable
        /// arguments, identifier and marker type default to null, and DomainPartitionId and HubPath
        /// stay unset.
        /// </summary>
        public NotifiedItem(string domainKey, long entityId, string entityDefName, long partitionId, long marker, string identifier = null, string markerType = null)
            : this()
        {
            DomainKey(domainKey);
            EntityId(entityId);
            EntityDefName(entityDefName);
            PartitionId(partitionId);
            Marker(marker);
            Identifier(identifier);
            MarkerType(markerType);
        }

        public NotifiedItem(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion Constructors

        #region Public Factory Methods (1)
        /// <summary>
        /// Item factory handed to NotifiedItemCollection's base constructor.
        /// </summary>
        public static NotifiedItem Create(PropertyCollection properties)
        {
            return new NotifiedItem(properties);
        }
        #endregion Public Factory Methods

        #region Nested Types (1)

        public static class Names
        {
            #region Public Constants (1)
            /// <summary>
            /// The Set property Name
            /// </summary>
            public const string NotifiedItem = "NotifiedItem";
            #endregion Public Constants
        }
        #endregion Nested Types
    }

    /// <summary>
    /// Typed list that DomainNotificationController builds from the reply's "NotifiedItems"
    /// element.
    /// </summary>
    public class NotifiedItemCollection : PropertiedCollection<NotifiedItem>
    {
        /// <summary>
        /// A new collection is named "NotifiedItems", the same element name the controller looks
        /// for in the reply.
        /// </summary>
        public NotifiedItemCollection()
            : base(NotifiedItemCollection.Names.NotifiedItems, NotifiedItem.Create)
        {
        }

        public NotifiedItemCollection(PropertyCollection properties)
            : base(properties, NotifiedItem.Create)
        {
        }

        public static class Names
        {
            /// <summary>
            /// The Set property Name
            /// </summary>
            public const string NotifiedItems = "NotifiedItems";
        }
    }
}
