/*
 * Restore directive entry with no fields, tagged "Restore" when built empty; the public
 * Names.Restore constant holds the same text.
 */
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class RestoreEntry : EntryOf<RestoreEntry>
    {
        public static class Names
        {
            public const string Restore = "Restore";
        }

        public RestoreEntry() : base("Restore") { }

        public RestoreEntry(PropertyCollection properties) : base(properties) { }
    }
}
