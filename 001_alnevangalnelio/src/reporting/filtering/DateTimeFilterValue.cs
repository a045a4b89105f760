/*
 * Date and time condition for a data filter: a comparison, either a fixed Value or an offset
 * described by OffsetValue, OffsetPeriod and ValueType, and IsDate and IsTime flags. Every field
 * is a fluent getter and setter pair over the inherited property store, and nothing here combines
 * the fields into a date.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class DateTimeFilterValue : FilterValue
    {
        public DateTimeFilterValue() : base(nameof(DateTimeFilterValue))
        {
        }

        public DateTimeFilterValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// IsDate and IsTime both read false when unset.
        /// </summary>
        public bool IsDate() => Properties.BoolOrDefault("IsDate", false).Value;

        public DateTimeFilterValue IsDate(bool isDate)
        {
            Properties.Bool("IsDate", isDate);

            return this;
        }

        public bool IsTime() => Properties.BoolOrDefault("IsTime", false).Value;

        public DateTimeFilterValue IsTime(bool isTime)
        {
            Properties.Bool("IsTime", isTime);

            return this;
        }

        public DateTimeFilterComparison Comparison() => Properties.EnumOrDefault("Comparison", DateTimeFilterComparison.Equals);

        public DateTimeFilterValue Comparison(DateTimeFilterComparison comparison)
        {
            Properties.Enum("Comparison", comparison);

            return this;
        }

        /// <summary>
        /// An unset Value reads as DateTime.Now at the moment of the call, so two reads of an unset
        /// filter can differ and the result is in local time.
        /// </summary>
        public DateTime Value() => Properties.DateTimeOrDefault("Value", DateTime.Now).Value;

        public DateTimeFilterValue Value(DateTime value)
        {
            Properties.DateTime("Value", value);

            return this;
        }

        /// <summary>
        /// OffsetValue defaults to 0; GetValueOrDefault also turns a null into 0.
        /// </summary>
        public int OffsetValue() => Properties.IntOrDefault("OffsetValue", 0).GetValueOrDefault();

        public DateTimeFilterValue OffsetValue(int offset)
        {
            Properties.Int("OffsetValue", offset);

            return this;
        }

        /// <summary>
        /// ValueType defaults to SpecificDateTime and OffsetPeriod to Day when unset.
        /// </summary>
        public DateTimeValueType ValueType() => Properties.EnumOrDefault("ValueType", DateTimeValueType.SpecificDateTime);

        public DateTimeFilterValue ValueType(DateTimeValueType valueType)
        {
            Properties.Enum("ValueType", valueType);

            return this;
        }

        public DateTimeOffsetPeriod OffsetPeriod() => Properties.EnumOrDefault("OffsetPeriod", DateTimeOffsetPeriod.Day);

        public DateTimeFilterValue OffsetPeriod(DateTimeOffsetPeriod offsetPeriod)
        {
            Properties.Enum("OffsetPeriod", offsetPeriod);

            return this;
        }

        /// <summary>
        /// The numbering 0 to 7 matches DoubleFilterComparison member for member, and each
        /// Description gives the readable label of its choice.
        /// </summary>
        public enum DateTimeFilterComparison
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
