using System;
using System.Globalization;

namespace alnevan.galnelio.hub.directive.variable
{
    /// <summary>
    /// Writes and reads the numbers that variables hold as text, always in the invariant culture,
    /// so "1234.5" reads the same whatever the machine's culture is.
    /// </summary>
    public static class NumberHelper
    {
        public static string ToStringInvariant(this decimal value, string format = null)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariant(this decimal? value, string format = null)
        {
            return value?.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariant(this long value, string format = null)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariant(this int value, string format = null)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariant(this double value, string format = null)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Accepts signs, a decimal point, thousands separators and an exponent; null or other text gives false.
        /// </summary>
        public static bool TryParseDecimalInvariant(string text, out decimal value)
        {
            return decimal.TryParse(text, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParseLongInvariant(string text, out long value)
        {
            return long.TryParse(text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
        }
    }
}
