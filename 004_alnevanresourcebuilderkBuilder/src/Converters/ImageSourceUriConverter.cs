/*
 * Converts between a stored image reference and the path shown for it in a two-way binding.
 * ConvertBack prefixes a path with "/appResource;name=". Convert drops the first 18 characters of
 * a string that starts with "/" and leaves other strings as they are.
 */
using System;

using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Converts between the path to the image source and the uri to the image source
    /// </summary>
    public sealed class ImageSourceUriConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string imageSourceUriString = (string)value;

            if (imageSourceUriString != null && imageSourceUriString.StartsWith("/"))
                imageSourceUriString = imageSourceUriString.Substring(18, imageSourceUriString.Length - 18);

            return imageSourceUriString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string imageSourcePath = (string)value;

            // Null passes through as null, while an empty path still gets the prefix.
            if (imageSourcePath == null)
                return null;

            return "/appResource;name=" + imageSourcePath;
        }
    }
}
