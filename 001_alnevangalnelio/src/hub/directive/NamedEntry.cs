/*
 * Generic directive entry that carries only a name, stored under "Name", and is tagged with type
 * "Named" when built empty.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class NamedEntry : EntryOf<NamedEntry>
    {
        private static class Names
        {
            public const string Named = "Named";
            public const string Name = "Name";
        }

        public string Name() => Properties.String(Names.Name);
        public NamedEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public NamedEntry() : base(Names.Named) { }
        public NamedEntry(PropertyCollection properties) : base(properties) { }
    }
}
