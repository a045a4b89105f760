/*
 * Abstract base for source mappings. Subclasses pass up either a property name or an existing
 * collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.optimized.map
{
    public abstract class MapOperationSourceMapping : Propertied
    {
        public MapOperationSourceMapping(string name)
            : base(name) { }

        public MapOperationSourceMapping(PropertyCollection properties)
            : base(properties) { }
    }
}
