using System;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Converts a null or empty string into something else. Returns same string when string is not null or empty.
    /// </summary>
    public class NullOrEmptyToStringConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets the string the converter should output when the input string is empty or null.
        /// </summary>
        public string TargetString { get; set; }

        /// <summary>
        /// Values that are not strings are treated like null and also give TargetString.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string inputString = value as string;

            if (string.IsNullOrEmpty(inputString))
                return TargetString;

            return inputString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;
    }
}
