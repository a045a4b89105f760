/*
 * Marks a hard-delete directive entry with no settings beyond the inherited entity id and child
 * entries.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class HardDeleteEntry : EntryOf<HardDeleteEntry>
    {
        public static class Names
        {
            public const string HardDelete = "HardDelete";
        }


        public HardDeleteEntry() : base(Names.HardDelete)
        {
        }

        public HardDeleteEntry(PropertyCollection properties) : base(properties)
        {
        }
    }
}
