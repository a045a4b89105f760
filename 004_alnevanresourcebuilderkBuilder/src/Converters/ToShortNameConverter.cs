using System;
using System.Windows.Data;
using alnevan.galnelio.utility;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Shows a name without the part of the app named by AppName ("App.Name" gives "Name"); a name
    /// of another app keeps its qualifier. The picked name goes back as it is.
    /// </summary>
    public sealed class ToShortNameConverter : IValueConverter
    {
        public string AppName { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string name = value as string;

            if (string.IsNullOrEmpty(name))
                return name;

            return ObjectNameHelper.DequalifyMultiplePartName(name, AppName);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
