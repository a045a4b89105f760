/*
 * Holds a lookup filter condition made of a comparison kind, a lookup list name and a string
 * operand, all stored in the property collection under "Comparison", "LookupList" and "Value". The
 * comparison falls back to Equals when unset. Each setter returns the instance for chaining. The
 * comparisons add list membership, contains-all and prefix or suffix matching to the plain
 * equality and emptiness checks.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class LookupFilterValue : FilterValue
    {
        public LookupFilterValue()
            : base("LookupFilterValue")
        {
        }

        public LookupFilterValue(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Each Description attribute supplies the display text for its comparison.
        /// </summary>
        public enum LookupFilterComparison
        {
            [Description("Equals")]
            Equals,
            [Description("Not Equals")]
            NotEquals,
            [Description("Is In List")]
            IsInList,
            [Description("Is Not In List")]
            IsNotInList,
            [Description("Contains")]
            Contains,
            [Description("Not Contains")]
            NotContains,
            [Description("Is Empty")]
            IsEmpty,
            [Description("Is Not Empty")]
            IsNotEmpty,
            [Description("Contains All")]
            ContainsAll,
            [Description("Starts With")]
            StartsWith,
            [Description("Ends With")]
            EndsWith
        }

        public LookupFilterComparison Comparison()
        {
            return Properties.EnumOrDefault("Comparison", LookupFilterComparison.Equals);
        }

        public LookupFilterValue Comparison(LookupFilterComparison comparison)
        {
            Properties.Enum("Comparison", comparison);
            return this;
        }

        /// <summary>
        /// Keeps the lookup list as a single string, separate from the operand in Value.
        /// </summary>
        public string LookupList()
        {
            return Properties.String("LookupList");
        }

        public LookupFilterValue LookupList(string lookupList)
        {
            Properties.String("LookupList", lookupList);
            return this;
        }

        public string Value()
        {
            return Properties.String("Value");
        }

        public LookupFilterValue Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }
    }
}
