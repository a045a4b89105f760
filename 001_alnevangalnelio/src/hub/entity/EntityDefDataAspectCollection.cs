/*
 * Named collection of EntityDefDataAspect items, each built through EntityDefDataAspect.Create,
 * either new or wrapping existing properties.
 */
using alnevan.galnelio.entity.aspect;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entity
{
    public class EntityDefDataAspectCollection : PropertiedCollection<EntityDefDataAspect>
    {
        public EntityDefDataAspectCollection()
            : base(Names.EntityDefDataAspects, EntityDefDataAspect.Create)
        {
        }

        public EntityDefDataAspectCollection(PropertyCollection properties)
            : base(properties, EntityDefDataAspect.Create)
        {
        }

        internal static class Names
        {
            public const string EntityDefDataAspects = "EntityDefDataAspects";
        }
    }
}
