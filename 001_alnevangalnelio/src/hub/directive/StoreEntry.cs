/*
 * Store directive entry holding only a name under "Name". Built empty it uses type name
 * "StoreEntry"; otherwise it wraps a stored collection.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class StoreEntry : EntryOf<StoreEntry>
    {
        private static class Names
        {
            public const string StoreEntry = "StoreEntry";
            public const string Name = "Name";
        }

        public string Name() => Properties.String(Names.Name);
        public StoreEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public StoreEntry() : base(Names.StoreEntry) { }
        public StoreEntry(PropertyCollection properties) : base(properties) { }
    }
}
