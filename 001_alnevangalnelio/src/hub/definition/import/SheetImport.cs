/*
 * Import options for an ImportSheet, holding only an event name stored under "Event" in a
 * collection named "Import"; Event(name) returns the object for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.import
{
    public class SheetImport : Propertied 
    {
        public static class Names
        {
            public const string Import = nameof(Import);
        }

        [Bindable(true)]
        public string Event()
        {
            return Properties.String("Event");
        }

        public SheetImport Event(string name)
        {
            Properties.String("Event", name);
            return this;
        }

        public SheetImport() : base(Names.Import)
        {
        }

        public SheetImport(PropertyCollection properties) : base(properties)
        {
        }
    }
}
