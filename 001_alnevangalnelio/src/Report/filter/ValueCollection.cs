/*
 * Holds LookupFilter values and rebuilds each stored item through Value.Create. The parameterless
 * constructor names the collection Values, the key LookupFilter also uses.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class ValueCollection : alnevan.galnelio.property.PropertiedCollection<Value>
    {
        public ValueCollection()
            : base(Names.Values, Value.Create)
        { }

        public ValueCollection(PropertyCollection properties)
            : base(properties, Value.Create)
        { }

        private static class Names
        {
            public const string Values = "Values";
        }
    }
}
