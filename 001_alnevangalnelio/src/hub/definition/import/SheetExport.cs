/*
 * Export options for an ImportSheet: an export event name and a UseExportOptions flag, each under
 * its own key in a collection named "Export".
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.import
{
    public class SheetExport : Propertied 
    {
        public static class Names
        {
            public const string Export = nameof(Export);
        }

        public bool UseExportOptions() {
            // Unset reads as false, both through the default passed to BoolOrDefault and through
            // GetValueOrDefault on a null result.
            return Properties.BoolOrDefault("UseExportOptions", false).GetValueOrDefault();
        }

        public SheetExport UseExportOptions(bool value) {
            Properties.Bool("UseExportOptions", value);
            return this;
        }

        [Bindable(true)]
        public string Event()
        {
            return Properties.String("Event");
        }

        public SheetExport Event(string name)
        {
            Properties.String("Event", name);
            return this;
        }


        public SheetExport() : base(Names.Export)
        {
        }

        public SheetExport(PropertyCollection properties) : base(properties)
        {
        }
    }
}
