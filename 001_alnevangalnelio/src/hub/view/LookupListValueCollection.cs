/*
 * Typed collection of lookup list values, named "Values" when created fresh, which is the same key
 * LookupList uses for its child collection. Each stored entry is wrapped as a LookupListValue by
 * createLookupListValue.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class LookupListValueCollection: PropertiedCollection<LookupListValue>
    {
        public LookupListValueCollection() : base(Names.Values, createLookupListValue)
        {
        }

        public LookupListValueCollection(PropertyCollection properties) : base(properties, createLookupListValue)
        {
        }

        private static LookupListValue createLookupListValue(PropertyCollection properties)
        {
            return new LookupListValue(properties);
        }

        private static class Names
        {
            public const string Values = "Values";
        }
    }
}
