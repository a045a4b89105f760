/*
 * ReferencesHandler extends entity matching. It first tries the base EntityHandler match and, if
 * that finds nothing, looks for a target with the same "Identifier" guid.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.mapping
{
    public class ReferencesHandler : EntityHandler
    {
        public ReferencesHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        protected override EntityData findMappedEntity(EntityData fromEntity, System.Collections.Generic.IEnumerable<EntityData> toEntities)
        {
            EntityData toEntity = base.findMappedEntity(fromEntity, toEntities);
            if (toEntity == null)
            {
                // A missing Identifier reads as Guid.Empty, and empty guids never match, so such
                // entities stay unmatched. For example, if the source has Identifier G and the
                // targets are [no identifier, G], the second target is chosen.
                Guid identifier = fromEntity.GuidOrDefault("Identifier", Guid.Empty);
                foreach (EntityData it in toEntities)
                {
                    Guid itIdentifier = it.GuidOrDefault("Identifier", Guid.Empty);
                    if (identifier != Guid.Empty && itIdentifier != Guid.Empty && identifier == itIdentifier)
                    {
                        toEntity = it;
                        break;
                    }
                }
            }
            return toEntity;
        }
    }
}
