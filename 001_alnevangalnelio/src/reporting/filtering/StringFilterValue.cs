/*
 * Holds a string filter condition, storing a comparison kind and a string operand in the property
 * collection under "Comparison" and "Value". The comparison falls back to Equals when unset. The
 * setters return the instance so calls can be chained. Each Description attribute gives a
 * comparison's display text.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class StringFilterValue : FilterValue
    {
        public StringFilterValue()
            : base("StringFilterValue")
        {
        }

        public StringFilterValue(PropertyCollection properties)
            : base(properties)
        {
        }

        public enum StringFilterComparison
        {
            [Description("Equals")]
            Equals,
            [Description("Not Equals")]
            NotEquals,
            [Description("Contains")]
            Contains,
            [Description("Not Contains")]
            NotContains,
            [Description("Is Empty")]
            IsEmpty,
            [Description("Is Not Empty")]
            IsNotEmpty
        }

        public StringFilterComparison Comparison()
        {
            return Properties.EnumOrDefault("Comparison", StringFilterComparison.Equals);
        }

        public StringFilterValue Comparison(StringFilterComparison comparison)
        {
            Properties.Enum("Comparison", comparison);
            return this;
        }

        /// <summary>
        /// Reads the operand as stored, with no default applied, unlike IntegerFilterValue.Value.
        /// </summary>
        public string Value()
        {
            return Properties.String("Value");
        }

        public StringFilterValue Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }
    }
}
