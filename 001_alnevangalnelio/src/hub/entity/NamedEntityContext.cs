/*
 * Thread context that forwards named-entity matching to the handler supplied at construction.
 */
using alnevan.galnelio.threading;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
    public class NamedEntityContext : ThreadContext<NamedEntityContext>
    {
        private ResolveNamedEntityHandler _resolveNamedEntityHandler;

        public NamedEntityContext(ResolveNamedEntityHandler resolveNamedEntityHandler)
            : base(true)
        {
            _resolveNamedEntityHandler = resolveNamedEntityHandler;
        }

        public bool TryMatchEntities(EntityData entity, string segment, out IEnumerable<EntityData> resolved)
        {
            // Returns the handler's result and passes its out value straight through.
            return _resolveNamedEntityHandler(entity, segment, out resolved);
        }
    }
}
