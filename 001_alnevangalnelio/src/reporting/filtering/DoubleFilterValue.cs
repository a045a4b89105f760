/*
 * Numeric condition for a data filter holding a double Value and one of eight comparisons. The
 * parameterless constructor passes the class name, which FilterValue.Create matches to rebuild
 * this type.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class DoubleFilterValue : FilterValue
    {
        public DoubleFilterValue() : base(nameof(DoubleFilterValue))
        {
        }

        public DoubleFilterValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Comparison defaults to Equals when unset.
        /// </summary>
        public DoubleFilterComparison Comparison() => Properties.EnumOrDefault("Comparison", DoubleFilterComparison.Equals);

        public DoubleFilterValue Comparison(DoubleFilterComparison comparison)
        {
            Properties.Enum("Comparison", comparison);

            return this;
        }

        /// <summary>
        /// An unset Value reads as 0.0, so it cannot be told from an explicit zero through this
        /// getter.
        /// </summary>
        public double Value() => Properties.DoubleOrDefault("Value", 0.0).Value;

        public DoubleFilterValue Value(double value)
        {
            Properties.Double("Value", value);

            return this;
        }

        /// <summary>
        /// Same names and numbers as DateTimeFilterComparison; IsEmpty and IsNotEmpty sit at 6 and
        /// 7 in every eight-member filter comparison enum.
        /// </summary>
        public enum DoubleFilterComparison
        {
            [Description("Equals")]
                Equals, // 0 - !!IMPORTANT!!: Do NOT change the order of these items without updating codes that depend on it
            [Description("Not Equals")]
                NotEquals, // 1
            [Description("Less Than")]
                LessThan, // 2
            [Description("Greater Than")]
                GreaterThan, // 3
            [Description("Less Than Or Equal")]
                LessThanOrEqual, // 4
            [Description("Greater Than Or Equal")]
                GreaterThanOrEqual, // 5
            [Description("Is Empty")]
                IsEmpty, // 6
            [Description("Is Not Empty")]
                IsNotEmpty, // 7
        }
    }
}
