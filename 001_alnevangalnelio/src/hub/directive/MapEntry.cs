/*
 * Map directive entry with no fields of its own beyond the type name "MapEntry" passed to the base
 * class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class MapEntry : EntryOf<MapEntry>
    {
        private static class Names
        {
            public const string MapEntry = "MapEntry";
        }

        public MapEntry() : base(Names.MapEntry) { }
        public MapEntry(PropertyCollection properties) : base(properties) { }
    }
}
