/*
 * Removes or adds the square brackets around a culture label in a two-way binding, so "[English]"
 * becomes "English" and the reverse.
 */
using System;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Converts a culture's DisplayName to culture label by chopping the brackets, e.g. [English] to English
    /// </summary>
    public sealed class CultureLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string cultureLabel = (string)value;

            // Only a string bracketed at both ends is changed, and only the outer pair is removed.
            // "[]" yields an empty string, and any other string passes through unchanged.
            if (cultureLabel != null && cultureLabel.StartsWith("[") && cultureLabel.EndsWith("]"))
                cultureLabel = cultureLabel.Substring(1, cultureLabel.Length - 2);

            return cultureLabel;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string cultureLabel = (string)value;

            if (string.IsNullOrEmpty(cultureLabel))
                return null;

            return $"[{cultureLabel}]";
        }
    }
}
