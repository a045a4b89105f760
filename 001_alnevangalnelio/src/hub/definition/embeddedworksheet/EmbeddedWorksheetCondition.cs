/*
 * Describes a condition named "Worksheet" whose Range, Index and Indices settings are stored as
 * string entries and marked bindable. Each setter returns the condition so calls can be chained.
 */
using alnevan.galnelio.hub.condition;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetCondition : TypeCondition<EmbeddedWorksheetCondition>
    {
        public EmbeddedWorksheetCondition() : base("Worksheet") { }

        public EmbeddedWorksheetCondition(property.PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string Range()
        {
            return Properties.String(nameof(Range));
        }

        public EmbeddedWorksheetCondition Range(string rangeName)
        {
            Properties.String(nameof(Range), rangeName);
            return this;
        }

        [Bindable(true)]
        public string Index()
        {
            return Properties.String(nameof(Index));
        }

        public EmbeddedWorksheetCondition Index(string index)
        {
            Properties.String(nameof(Index), index);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<string> Indices()
        {
            return Properties.Strings(nameof(Indices), false);
        }

        /// <summary>
        /// Both Indices setters write the same Indices key. This overload stores one string as
        /// given, while the next one stores a sequence through Strings with the same false flag the
        /// getter passes.
        /// </summary>
        public EmbeddedWorksheetCondition Indices(string indices)
        {
            Properties.String(nameof(Indices), indices);
            return this;
        }

        public EmbeddedWorksheetCondition Indices(IEnumerable<string> indices)
        {
            Properties.Strings(nameof(Indices), indices, false);
            return this;
        }
    }
}
