/*
 * Holds an entity's community membership: the community key, the publish and sync flags, linked
 * entities, and the source domain id. Membership is not stored as a flag; it is derived from the
 * key, and a null or empty key means the entity is not in a community.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.community
{
    public class CommunityEntity
    {
        private EntityKey _communityKey;
        private bool _isInSyncWithCommunity;
        private bool _isPublished;
        private List<Entity> _communityLinkedEntities;
        private long _sourceDomainId;

        public CommunityEntity()
        {
            CommunityKey = new EntityKey();
            CommunityLinkedEntities = new List<Entity>();
        }

        /// <summary>
        /// Copies only the two flags. The key and linked-entity list start fresh and SourceDomainId
        /// stays zero. A null source gives the same state as the default constructor.
        /// </summary>
        public CommunityEntity(CommunityEntity communityEntity)
        {
            CommunityKey = new EntityKey();
            CommunityLinkedEntities = new List<Entity>();
            if (communityEntity == null)
            {
                return;
            }

            IsPublished = communityEntity.IsPublished;
            IsInSyncWithCommunity = communityEntity.IsInSyncWithCommunity;
        }

        public EntityKey CommunityKey
        {
            get { return _communityKey; }
            set { _communityKey = value; }
        }

        public bool IsInCommunity
        {
            // Both checks are needed because the public setter allows a null key.
            get { return CommunityKey != null && !CommunityKey.IsEmpty(); }
        }

        public bool IsInSyncWithCommunity
        {
            get { return _isInSyncWithCommunity; }
            set { _isInSyncWithCommunity = value; }
        }

        public bool IsPublished
        {
            get { return _isPublished; }
            set { _isPublished = value; }
        }

        public List<Entity> CommunityLinkedEntities
        {
            get { return _communityLinkedEntities; }
            set { _communityLinkedEntities = value; }
        }

        public bool HasCommunityLinkedEntities
        {
            // Allows for a null list, which the public setter permits.
            get { return CommunityLinkedEntities != null && CommunityLinkedEntities.Any<Entity>(); }
        }

        public long SourceDomainId
        {
            get
            {
                return _sourceDomainId;
            }
            set
            {
                _sourceDomainId = value;
            }
        }
    }
}
