/*
 * MarkupHandler is an entity mapping handler whose onMap is empty. Its own mapping step writes
 * nothing to the target, and all other behavior comes from EntityHandler.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;

namespace alnevan.galnelio.hub.mapping
{
    public class MarkupHandler : EntityHandler
    {
        public MarkupHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
        }
    }
}
