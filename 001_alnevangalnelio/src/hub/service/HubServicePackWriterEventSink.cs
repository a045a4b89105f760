/*
 * Records each entity with a positive id as it is packed, keyed by id, so the reader sink can
 * later restore cleared entities from the data that was sent.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.service
{
    class HubServicePackWriterEventSink : IPackWriterEventSink
    { 
        private Dictionary<long, EntityData> _entityMap = new Dictionary<long, EntityData>();

        public void BeginEntities(EntityData entityData, string name, EntityAttributeData entityAttributeData) { }

        public void BeginEntity(EntityData entityData)
        {
            long id = entityData.Id();
            // Ids of zero or below are not kept, and a repeated id keeps the last entity seen.
            if (id > 0)
            {
                _entityMap[id] = entityData;
            }
        }

        public Dictionary<long, EntityData> GetEntityMap() => _entityMap;
    }
}
