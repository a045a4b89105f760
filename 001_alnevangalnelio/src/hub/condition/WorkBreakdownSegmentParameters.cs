/*
 * Identifies one work-breakdown segment either by explicit ordinal or by label, and reduces that
 * to a single number through Resolve. Callers set Ordinal or Label, then call Resolve with a
 * label-to-ordinal lookup, then read ResolvedOrdinal. Resolved reports whether that step has run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class WorkBreakdownSegmentParameters : Propertied
    {
        public WorkBreakdownSegmentParameters() : base("Segment")
        { }

        public WorkBreakdownSegmentParameters(PropertyCollection properties) : base(properties)
        { }

        [Bindable(true)]
        public int? Ordinal()
        {
            // Checking Contains before Int makes an absent ordinal come back as null.
            if (Properties.Contains("Ordinal"))
                return Properties.Int("Ordinal");
            else
                return default(int?);
        }

        public WorkBreakdownSegmentParameters Ordinal(int ordinal)
        {
            Properties.Int("Ordinal", ordinal);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor()]
        public string Label()
        {
            return Properties.String("Label");
        }

        public WorkBreakdownSegmentParameters Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        [Bindable(false)]
        public int ResolvedOrdinal()
        {
            // Reads 0 until Resolve or the setter stores a value.
            return Properties.IntOrDefault("ResolvedOrdinal", 0).Value;
        }

        public WorkBreakdownSegmentParameters ResolvedOrdinal(int resolvedOrdinal)
        {
            Properties.Int("ResolvedOrdinal", resolvedOrdinal);
            return this;
        }

        [Bindable(false)]
        public bool Resolved()
        {
            return Properties.BoolOrDefault("Resolved", false).Value;
        }

        /// <summary>
        /// Protected, so outside callers can mark the segment resolved only through Resolve.
        /// </summary>
        protected WorkBreakdownSegmentParameters Resolved(bool resolved)
        {
            Properties.Bool("Resolved", resolved);
            return this;
        }

        /// <summary>
        /// An explicit ordinal wins over the label; the label is passed to the callback only when
        /// no ordinal is set, and with neither the result is 0. Example: no Ordinal, Label "Design"
        /// and a callback returning 3 give ResolvedOrdinal 3. An explicit ordinal of 0 and the
        /// fallback give the same 0. If the callback throws, Resolved stays unset.
        /// </summary>
        public void Resolve(Func<string, int> resolveSegmentDefinitionOrdinal)
        {
            if (Ordinal().HasValue)
                ResolvedOrdinal(Ordinal().Value);
            else if (!String.IsNullOrEmpty(Label()))
            {
                int ordinal = resolveSegmentDefinitionOrdinal(Label());
                ResolvedOrdinal(ordinal);
            }
            else
                ResolvedOrdinal(0);
            Resolved(true);
        }

        /// <summary>
        /// Public key constant, equal to the type name the parameterless constructor passes.
        /// </summary>
        public static class Names
        {
            public static readonly string Segment = "Segment";
        }
    }
}
