/*
 * Indents a tree item by turning its depth into a left margin of Length units per level.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using alnevan.resourcebuilder.kBuilder.Controls;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Converts the depth of the TreeViewItem to a variable amount of left margin space.
    /// </summary>
    public class LeftMarginMultiplierConverter : IValueConverter
    {
        public double Length { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var item = value as TreeViewItem;

            // Anything that is not a TreeViewItem gets no indent.
            if (item == null)
                return new Thickness(0);

            // For example, a Length of 16 and a depth of 2 give a left margin of 32, and the other
            // sides stay 0.
            return new Thickness(Length * item.GetDepth(), 0, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
