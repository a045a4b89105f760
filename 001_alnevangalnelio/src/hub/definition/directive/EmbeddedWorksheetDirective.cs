/*
 * Marker directive with no settings of its own; it is told apart only by its root name
 * EmbeddedWorksheet, and the second constructor wraps a loaded collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class EmbeddedWorksheetDirective : Directive
    {
        internal static class Names
        {
            public const string EmbeddedWorksheet = "EmbeddedWorksheet";
        }

        public EmbeddedWorksheetDirective() : base(Names.EmbeddedWorksheet) { }
        public EmbeddedWorksheetDirective(PropertyCollection properties) : base(properties) { }
    }
}
