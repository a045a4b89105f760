/*
 * Keeps a diagnostics directive's log text and optional dump. The text is a string entry, and the
 * dump is a child property collection mirrored in the _dump field.
 */
using System.ComponentModel;

using alnevan.galnelio.hub.definition.directive.diagnostics;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DiagnosticsDirective : Directive
    {
        private static class Names
        {
            public const string Diagnostics = "Diagnostics";
            public const string Log = "Log";
            public const string Dump = "Dump";
        }

        private Dump _dump;

        public DiagnosticsDirective()
            : base(Names.Diagnostics)
        {
        }

        public DiagnosticsDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// The value is stored under the Log key, not under a key named Value.
        /// </summary>
        [Bindable(true)]
        public string Value()
        {
            return Properties.String(Names.Log);
        }

        public DiagnosticsDirective Value(string value)
        {
            Properties.String(Names.Log, value);
            return this;
        }

        [Bindable(true)]
        public Dump Dump()
        {
            return _dump;
        }

        public DiagnosticsDirective Dump(Dump dump)
        {
            // Keeps the field and the stored child entry in step; passing null stores null under
            // Dump.
            _dump = dump;
            Properties.Properties(Names.Dump, dump?.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var dumpProperties = Properties.Properties(Names.Dump);

            // Rebuilds the Dump from its stored child collection so that Dump() reflects loaded
            // data. If the key is absent, _dump keeps its current value.
            if (dumpProperties != null)
            {
                _dump = new Dump(dumpProperties);
            }
        }
    }
}
