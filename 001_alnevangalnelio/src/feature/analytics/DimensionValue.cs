/*
 * Plain holder that pairs a dimension name with an optional integer, date-time or string value,
 * each with a getter and a chaining setter.
 */
using System;

namespace alnevan.galnelio.feature.analytics
{
    public class DimensionValue
    {
        public string DimensionName { get; set; }
        /// <summary>
        /// The three values are independent: setting one does not clear the others, and all start
        /// null.
        /// </summary>
        private long? intValue = null;
        private DateTime? _dateTimeValue = null;
        private string _stringValue = null;

        public DimensionValue() { }
        public DimensionValue(string dimensionName)
        {
            DimensionName = dimensionName;
        }
        /// <summary>
        /// Shortcut for an integer value, routed through SetInteger so the long is stored as a
        /// non-null long?.
        /// </summary>
        public DimensionValue(string dimensionName, long value)
        {
            DimensionName = dimensionName;
            SetInteger(value);
        }

        public long? GetInteger()
            => intValue;
        public DimensionValue SetInteger(long? value)
        {
            intValue = value;
            return this;
        }

        public DateTime? GetDateTime()
            => _dateTimeValue;
        public DimensionValue SetDateTime(DateTime? value)
        {
            _dateTimeValue = value;
            return this;
        }

        public string GetString()
            => _stringValue;
        public DimensionValue SetString(string value)
        {
            _stringValue = value;
            return this;
        }
    }
}
