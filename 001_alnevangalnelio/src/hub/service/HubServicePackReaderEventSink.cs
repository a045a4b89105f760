/*
 * Used while unpacking a hub response: each entity that comes back marked as cleared is looked up
 * by id in the map built during packing, and the matching request entity is joined back into it.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.service
{
    class HubServicePackReaderEventSink : PackReaderEventSink
    {
        Dictionary<long, EntityData> _entityMap;

        public HubServicePackReaderEventSink(Dictionary<long, EntityData> entityMap)
        {
            _entityMap = entityMap;
        }

        public override bool TrackEntities => true;

        public override void EndEntity(EntityData entityData)
        {
            if(entityData._cleared)
            {
                EntityData joinChanged;
                if(_entityMap.TryGetValue(entityData.Id(), out joinChanged))
                {
                    // The flag is reset before the join so the merged entity is no longer treated
                    // as cleared.
                    entityData._cleared = false;
                    entityData.Join(joinChanged, true, AttributeState.Unchanged, true, true);
                }
            }
        }
    }
}
