/*
 * Wraps a property collection named "DependencyRelationship" that holds two path strings,
 * DependentPath and DependencyProviderPath. Each setter writes one property and returns the same
 * object, so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class DependencyRelationship : Propertied
    {
        private static class Names
        {

            public const string DependencyRelationship = "DependencyRelationship";
            public const string DependentPath = "DependentPath";
            public const string DependencyProviderPath = "DependencyProviderPath";
        }

        public string DependentPath() { return Properties.String(Names.DependentPath); }
        public DependencyRelationship DependentPath(string dependentPath) { Properties.String(Names.DependentPath, dependentPath); return this; }

        public string DependencyProviderPath() { return Properties.String(Names.DependencyProviderPath); }
        public DependencyRelationship DependencyProviderPath(string dependencyProviderPath) { Properties.String(Names.DependencyProviderPath, dependencyProviderPath); return this; }


        public DependencyRelationship() : base(Names.DependencyRelationship) { }
        public DependencyRelationship(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Built from Clone() of the source's property collection rather than from that collection
        /// itself.
        /// </summary>
        public DependencyRelationship(DependencyRelationship dependencyRelationship) : this(dependencyRelationship.Properties.Clone()) { }
    }
}
