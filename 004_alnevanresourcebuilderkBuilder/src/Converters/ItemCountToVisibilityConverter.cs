using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Converts the item count to either Visible or Collapsed. Visible when the number of items matches VisibleWhen, unless inverted.
    /// </summary>
    public class ItemCountToVisibilityConverter : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// The item count for which the converter outputs Visible or Collapsed (according to Inverse)
        /// </summary>
        public int VisibleWhen { get; set; }

        /// <summary>
        /// True (default) when the result should be inverted
        /// </summary>
        public bool Inverse { get; set; } = true;

        /// <summary>
        /// A bool parameter overrides Inverse. Null is Visible only when VisibleWhen is 0 and the
        /// result is not inverted.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool inverse = Inverse;
            if(parameter is bool)
                inverse = (bool)parameter;

            if (value == null)
            {
                if(VisibleWhen == 0)
                    return !inverse ? Visibility.Visible : Visibility.Collapsed;
                else
                    return Visibility.Collapsed;
            }

            int itemCount = 0;

            // A number or numeric string is used as the count; otherwise an enumerable is counted,
            // and anything else counts as 0.
            if(!Int32.TryParse(value.ToString(), out itemCount) && value is IEnumerable)
                itemCount = ((IEnumerable)value).Cast<object>().Count();

            // Example with VisibleWhen 0 and Inverse true: a non-empty list is Visible and an
            // empty list is Collapsed.
            if (VisibleWhen != itemCount)
                return inverse ? Visibility.Visible : Visibility.Collapsed;
            else
                return !inverse ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// values[0] is the count or collection; values[1] must be a bool and takes the place of
        /// Inverse. An unset input passes through as unset.
        /// </summary>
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

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => new[] { Binding.DoNothing };
    }
}
