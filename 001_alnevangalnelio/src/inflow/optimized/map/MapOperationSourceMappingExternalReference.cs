/*
 * A source mapping whose default constructor names its property collection ExternalReference. The
 * other constructor wraps an existing property collection, and the type adds no fields or
 * behavior.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.optimized.map
{
    public class MapOperationSourceMappingExternalReference : MapOperationSourceMapping
    {
        // PROPERTY NAME

        private static class Names
        {
            public const string ExternalReference = "ExternalReference";
        }

        // CONSTRUCTOR - DEFAULT

        public MapOperationSourceMappingExternalReference()
            : base(Names.ExternalReference) { }

        // CONSTRUCTOR - COPY

        public MapOperationSourceMappingExternalReference(PropertyCollection properties)
            : base(properties) { }
    }
}
