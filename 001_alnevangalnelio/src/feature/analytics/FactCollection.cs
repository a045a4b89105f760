/*
 * Typed collection of facts that recreates FactEntity for the name "Entity" and FactTable for
 * "Table". Any other property name yields null, including the plain Fact default name "Fact".
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.feature.analytics
{
    public class FactCollection : PropertiedCollection<Fact>
    {
        public FactCollection() : base(Names.Facts, createFact) { }
        public FactCollection(PropertyCollection properties) : base(properties, createFact) { }

        private static Fact createFact(PropertyCollection properties)
        {
            // The case labels come from each subtype's Names class, so renaming one of those
            // constants changes which saved facts load.
            switch(properties.PropertyName)
            {
                case FactEntity.Names.Entity:
                    return new FactEntity(properties);
                case FactTable.Names.Table:
                    return new FactTable(properties);
            }
            return null;
        }

        private static class Names
        {
            public const string Facts = "Facts";
        }
    }
}
