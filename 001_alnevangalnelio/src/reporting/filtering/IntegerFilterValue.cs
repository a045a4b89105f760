/*
 * Holds an integer filter condition, storing the comparison kind under "Comparison" and the
 * operand under "Value" in the property collection. The getters fall back to Equals and 0 when
 * nothing is stored. The setters return the instance so calls can be chained. Each Description
 * attribute gives a comparison's display text.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class IntegerFilterValue : FilterValue
    {
        public IntegerFilterValue()
            : base("IntegerFilterValue")
        {
        }

        public IntegerFilterValue(PropertyCollection properties)
            : base(properties)
        {
        }

        public enum IntegerFilterComparison
        {
            [Description("Equals")]
            Equals,
            [Description("Not Equals")]
            NotEquals,
            [Description("Less Than")]
            LessThan,
            [Description("Greater Than")]
            GreaterThan,
            [Description("Less Than Or Equal")]
            LessThanOrEqual,
            [Description("Greater Than Or Equal")]
            GreaterThanOrEqual,
            [Description("Is Empty")]
            IsEmpty,
            [Description("Is Not Empty")]
            IsNotEmpty
        }

        public IntegerFilterComparison Comparison()
        {
            // Falls back to Equals when no comparison has been stored.
            return Properties.EnumOrDefault("Comparison", IntegerFilterComparison.Equals);
        }

        public IntegerFilterValue Comparison(IntegerFilterComparison comparison)
        {
            Properties.Enum("Comparison", comparison);
            return this;
        }

        /// <summary>
        /// IntOrDefault yields a nullable value, and unwrapping it gives 0 when nothing is stored,
        /// so an unset value reads as 0.
        /// </summary>
        public int Value()
        {
            return Properties.IntOrDefault("Value", 0).Value;
        }

        public IntegerFilterValue Value(int value)
        {
            Properties.Int("Value", value);
            return this;
        }
    }
}
