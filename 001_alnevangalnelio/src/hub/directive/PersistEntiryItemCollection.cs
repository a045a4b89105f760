/*
 * Ordered collection of persist items that turns each stored property collection into a
 * PersistEntryItem through the static createEntry factory given to the base class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class PersistEntiryItemCollection : PropertiedCollection<PersistEntryItem>
    {
        public PersistEntiryItemCollection(string name) : base(name, createEntry) { }
        public PersistEntiryItemCollection(PropertyCollection properties) : base(properties, createEntry) { }

        private static PersistEntryItem createEntry(PropertyCollection properties) => new PersistEntryItem(properties);
    }
}
