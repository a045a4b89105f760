/*
 * Boolean condition for a data filter: a stored Value compared with Equals or NotEquals. The
 * parameterless constructor passes the class name, which is the name FilterValue.Create switches
 * on to rebuild this type.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class BoolFilterValue : FilterValue
    {
        public BoolFilterValue() : base(nameof(BoolFilterValue))
        {
        }

        public BoolFilterValue(PropertyCollection properties) : base(properties)
        {
        }

        public BoolFilterComparison Comparison() => Properties.EnumOrDefault("Comparison", BoolFilterComparison.Equals);

        public BoolFilterValue Comparison(BoolFilterComparison comparison)
        {
            Properties.Enum("Comparison", comparison);

            return this;
        }

        /// <summary>
        /// An unset value reads as false, so an unset filter and one set to false look alike.
        /// </summary>
        public bool Value() => Properties.BoolOrDefault("Value", false).Value;

        public BoolFilterValue Value(bool value)
        {
            Properties.Bool("Value", value);

            return this;
        }

        public enum BoolFilterComparison
        {
            [Description("Equals")]
                Equals, // 0 - !!IMPORTANT!!: Do NOT change the order of these items without updating codes that depend on it
            [Description("Not Equals")]
                NotEquals, // 1
        }
    }
}
