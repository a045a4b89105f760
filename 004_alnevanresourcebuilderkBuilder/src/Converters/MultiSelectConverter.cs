/*
 * Chooses Visible or Collapsed from a multi-binding whose first value is a count or the selected
 * items and whose second value is a bool flag. The public Convert passes UnsetValue through and
 * throws on fewer than two values or a non-bool flag. It then hands the pair to the private
 * Convert.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Switches visibility depending on whether exactly one item has been selected.
    /// </summary>
    public sealed class MultiSelectConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // validate parameters
            if(values.Any(o => o == DependencyProperty.UnsetValue))
                return DependencyProperty.UnsetValue;

            if(values.Length < 2 || !(values[1] is bool))
                throw new Exception("Invalid parameters.");

            // assign parameters
            var value = values[0];
            parameter = values[1];

            // invoke converter
            return this.Convert(value, targetType, parameter, culture);
        }

        private object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool inverse = (bool)parameter;

            if (value == null)
                return Visibility.Collapsed;

            int itemCount = 0;

            // Text that parses as an integer is used as the count directly. Otherwise an
            // enumerable is counted item by item, and anything else counts as 0.
            if (!Int32.TryParse(value.ToString(), out itemCount) && value is IEnumerable)
                itemCount = ((IEnumerable)value).Cast<object>().Count();

            // Exactly one item is always Visible. Any other count, 0 included, is Visible only
            // when the flag is true.
            if (itemCount != 1)
                return inverse ? Visibility.Visible : Visibility.Collapsed;
            else
                return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => new[] { Binding.DoNothing };
    }
}
