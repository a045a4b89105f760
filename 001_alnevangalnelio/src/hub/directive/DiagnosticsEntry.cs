/*
 * Holds a diagnostics directive entry: a value text, a flag asking for variables to be dumped, and
 * an ordered list of variable infos kept in a nested "Variables" property collection. The list
 * object is created when the first variable is added, or rebuilt from existing properties when the
 * entry is loaded.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class DiagnosticsEntry : EntryOf<DiagnosticsEntry>
    {
        private static class Names
        {
            public const string Diagnostics = "Diagnostics";
            public const string Value = "Value";
            public const string DumpVariables = "DumpVariables";
            public const string Variables = "Variables";
        }

        /// <summary>
        /// Stays null until a variable is added or loaded, so readers go through Variables(), which
        /// substitutes an empty ordered list.
        /// </summary>
        private PropertiedCollection<VariableInfo> _variables;

        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public DiagnosticsEntry Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        public bool DumpVariables()
        {
            // A missing flag reads as false.
            return Properties.BoolOrDefault(Names.DumpVariables, false) ?? false;
        }

        public DiagnosticsEntry DumpVariables(bool dumpVariables)
        {
            Properties.Bool(Names.DumpVariables, dumpVariables);
            return this;
        }

        public IOrdered<VariableInfo> Variables()
        {
            return _variables ?? OrderedHelper<VariableInfo>.Empty;
        }

        public DiagnosticsEntry Variable(VariableInfo variable)
        {
            if (_variables == null)
            {
                // The nested collection is created only once, so later adds append to the same
                // property set.
                _variables = new PropertiedCollection<VariableInfo>(Properties.New(Names.Variables));
            }
            _variables.Add(variable);

            return this;
        }

        public DiagnosticsEntry() : base(Names.Diagnostics)
        {

        }

        public DiagnosticsEntry(PropertyCollection properties) : base(properties)
        {

        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebinds the list when loaded properties already contain variables; without this,
            // Variables() would report empty for a loaded entry.
            var variablesProperty = Properties.Properties(Names.Variables);
            if (variablesProperty != null)
            {
                _variables = new PropertiedCollection<VariableInfo>(variablesProperty);
            }
        }
    }
}
