/*
 * Print directive entry with no fields of its own; the empty constructor tags it with type name
 * "Print".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class PrintEntry : EntryOf<PrintEntry>
    {
        internal static class Names
        {
            public const string Print = "Print";
        }

        public PrintEntry() : base(Names.Print) { }
        public PrintEntry(PropertyCollection properties) : base(properties) { }
    }
}
