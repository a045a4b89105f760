using System;
using alnevan.galnelio.data;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using System.Runtime.Serialization;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Composite key serialized through DataContract. Only DomainKey and PartitionId are declared
    /// here, and the other parts come from RecordKey.
    /// </summary>
    [Loader(typeof (EntityKeyLoader))]
	[DataContract]
    public class EntityKey : RecordKey
    {
        [DataMember]
		public string DomainKey { get; set; }

        public string GetDomainKey()
        {
            return DomainKey;
        }
        public void SetDomainKey(string domainKey)
        {
            DomainKey = domainKey;
        }

        [DataMember]
		public long PartitionId { get; set; }

        public long GetPartitionId()
        {
            return PartitionId;
        }
        public void SetPartitionId(long value)
        {
            PartitionId = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityKey"/> class.
        /// </summary>
        public EntityKey() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityKey"/> class.
        /// </summary>
        /// <param name="entityData">The entity data.</param>
        public EntityKey(EntityData entityData)
        {
            DomainKey = entityData.DomainKey();
            Id = entityData.Id();
            Instance = entityData.Instance();
            InstanceId = entityData.InstanceId();
            PartitionId = entityData.PartitionId();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityKey"/> class.
        /// </summary>
        /// <param name="entityKey">The entity key.</param>
        public EntityKey(string entityKey)
        {
            if (string.IsNullOrEmpty(entityKey))
                return;

            var parts = entityKey.Split('|');
            if (parts.Length < 5)
                return;

            // An empty part leaves that field at its default, and text that is not a number makes
            // long.Parse throw FormatException.
            if (!string.IsNullOrEmpty(parts[0]))
                DomainKey = parts[0];
            if (!string.IsNullOrEmpty(parts[1]))
                PartitionId = long.Parse(parts[1]);
            if (!string.IsNullOrEmpty(parts[2]))
                Id = long.Parse(parts[2]);
            if (!string.IsNullOrEmpty(parts[3]))
                Instance = long.Parse(parts[3]);
            if (!string.IsNullOrEmpty(parts[4]))
                InstanceId = long.Parse(parts[4]);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityKey"/> class.
        /// </summary>
        public EntityKey(EntityKey key)
            :this(key.DomainKey, key.Id, key.PartitionId, key.Instance, key.InstanceId, key.CommunityKey) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityKey"/> class.
        /// </summary>
        public EntityKey(string domainKey, long id, long partitionId, long instance, long instanceId, EntityKey communityKey)
        {
            this.DomainKey = domainKey;
            this.Id = id;
            this.PartitionId = partitionId;
            this.Instance = instance;
            this.InstanceId = instanceId;
            this.CommunityKey = communityKey;
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public EntityKey CloneKey()
        {
            return new EntityKey(this);
        }

        /// <summary>
        /// Is Empty
        /// </summary>
        /// <returns>True - If it has no EntityId and is not in a community</returns>
        public bool IsEmpty()
        {
            return this.Id == 0 && !this.IsInCommunity();
        }

        public string KeyString
        {
            get
            {
                return ToString();
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3}|{4}", DomainKey, PartitionId, Id, Instance, InstanceId);
        }
    }
}
