/*
 * A source mapping whose default constructor names its property collection Entity. The other
 * constructor wraps a given collection, and the type adds nothing else.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.optimized.map
{
    public class MapOperationSourceMappingEntity : MapOperationSourceMapping
    {
        // PROPERTY NAME

        private static class Names
        {
            public const string Entity = "Entity";
        }

        // CONSTRUCTOR - DEFAULT

        public MapOperationSourceMappingEntity()
            : base(Names.Entity) { }

        // CONSTRUCTOR - COPY

        public MapOperationSourceMappingEntity(PropertyCollection properties)
            : base(properties) { }
    }
}
