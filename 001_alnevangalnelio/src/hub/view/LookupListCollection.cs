/*
 * Typed collection of lookup lists, named "LookupLists" when created fresh. It turns each stored
 * child property collection into a LookupList through createLookupList.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class LookupListCollection : PropertiedCollection<LookupList>
    {
        public LookupListCollection() : base(Names.LookupLists, createLookupList) { }

        public LookupListCollection(PropertyCollection properties) : base(properties, createLookupList) { }

        private static LookupList createLookupList(PropertyCollection properties)
        {
            return new LookupList(properties);
        }

        private static class Names
        {
            public const string LookupLists = "LookupLists";
        }
    }
}
