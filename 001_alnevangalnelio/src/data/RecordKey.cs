/*
 * Identifies a record by id, instance and instance id, optionally scoped by a community EntityKey;
 * DataMember members are serialized. The copy constructor builds a new EntityKey for the
 * community, while the four-argument constructor and SetRecordKey store the key object they are
 * given.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.data
{
	[DataContract]
	public class RecordKey
	{
		#region Constructors
		public RecordKey()
		{
		}

		public RecordKey(RecordKey recordKey)
		{
            Id = recordKey.Id;
			Instance = recordKey.Instance;
			InstanceId = recordKey.InstanceId;
            // A null community key stays null on the copy.
            if (recordKey.CommunityKey != null)
            {
                CommunityKey = new EntityKey(recordKey.CommunityKey);
            }
        }

        public RecordKey(EntityKey communityKey, long id, long instance, long instanceId)
        {
            CommunityKey = communityKey;
            Id = id;
            Instance = instance;
            InstanceId = instanceId;
        }

        /// <summary>
        /// Passes null as the community key, so IsInCommunity returns false for keys built this
        /// way.
        /// </summary>
        public RecordKey(long id, long instance, long instanceId)
            : this(null, id, instance, instanceId)
        {
        }
        #endregion

        /// <summary>
        /// Requires a non-null community key with an Id above zero. For example, a key with Id 0
        /// counts as no community.
        /// </summary>
        public bool IsInCommunity()
        {
            return CommunityKey != null && CommunityKey.Id > 0;
        }

        #region Public members

        [DataMember]
        public EntityKey CommunityKey { get; set; }
        public EntityKey GetCommunityKey()
        {
            return CommunityKey;
        }
        public void SetCommunityKey(EntityKey value)
        {
            CommunityKey = value;
        }

        [DataMember]
        public long Id { get; set; }
        public long GetId()
        {
            return Id;
        }
        public void SetId(long value)
        {
            Id = value;
        }

        [DataMember]
        public long Instance { get; set; }
        public long GetInstance()
        {
            return Instance;
        }
        public void SetInstance(long value)
        {
            Instance = value;
        }

        [DataMember]
        public long InstanceId { get; set; }
        public long GetInstanceId()
        {
            return InstanceId;
        }
        public void SetInstanceId(long value)
        {
            InstanceId = value;
        }

        /// <summary>
        /// entityKey must not be null. Its CommunityKey reference is stored as is rather than
        /// copied, unlike the RecordKey copy constructor.
        /// </summary>
        public void SetRecordKey(EntityKey entityKey)
		{
			SetCommunityKey(entityKey.CommunityKey);
			SetId(entityKey.Id);
			SetInstance(entityKey.Instance);
			SetInstanceId(entityKey.InstanceId);
		}
		#endregion
	}
}
