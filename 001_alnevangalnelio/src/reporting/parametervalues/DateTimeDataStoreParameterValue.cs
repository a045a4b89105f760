/*
 * Report parameter holding an optional date and time with IsDate and IsTime flags; the flags
 * default to false and are stored beside the value, not applied to it here.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.parametervalues
{
    public sealed class DateTimeDataStoreParameterValue : DataStoreParameterValue
    {
        public DateTimeDataStoreParameterValue() : base(nameof(DateTimeDataStoreParameterValue))
        {
        }

        public DateTimeDataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        public bool IsDate() => Properties.BoolOrDefault("IsDate", false).Value;

        public DateTimeDataStoreParameterValue IsDate(bool isDate)
        {
            Properties.Bool("IsDate", isDate);

            return this;
        }

        public bool IsTime() => Properties.BoolOrDefault("IsTime", false).Value;

        public DateTimeDataStoreParameterValue IsTime(bool isTime)
        {
            Properties.Bool("IsTime", isTime);

            return this;
        }

        /// <summary>
        /// Unlike DateTimeFilterValue, an unset Value has no DateTime.Now fallback and can stay
        /// null.
        /// </summary>
        public DateTime? Value() => Properties.DateTimeOrDefault("Value");

        public DateTimeDataStoreParameterValue Value(DateTime? value)
        {
            Properties.DateTime("Value", value);

            return this;
        }
    }
}
