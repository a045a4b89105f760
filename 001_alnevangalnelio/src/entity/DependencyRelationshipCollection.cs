/*
 * Typed collection of DependencyRelationship items, created from a name or from existing
 * properties; createDependencyRelationship wraps each property collection as an item.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class DependencyRelationshipCollection : PropertiedCollection<DependencyRelationship>
    {
        public DependencyRelationshipCollection(string name) : base(name, createDependencyRelationship) { }
        public DependencyRelationshipCollection(PropertyCollection properties) : base(properties, createDependencyRelationship) { }

        private static DependencyRelationship createDependencyRelationship(PropertyCollection properties) { return new DependencyRelationship(properties); }
    }
}
