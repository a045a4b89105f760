/*
 * Log action holding one string setting, ImportDef, with a setter that returns this object for
 * chaining. The parameterless constructor uses the name "Export", which LogActionFactory maps back
 * to this type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class Export : LogAction<Export>
    {
        [Bindable(true)]
        public string ImportDef()
        {
            return Properties.String(Names.ImportDef);
        }

        public Export ImportDef(string name)
        {
            Properties.String(Names.ImportDef, name);
            return this;
        }

        private static class Names
        {
            public const string ImportDef = "ImportDef";
        }

        public Export() : base("Export")
        {
        }

        public Export(PropertyCollection properties) : base(properties)
        {
        }
    }
}
