/*
 * Maps a culture code to its display name for a WPF binding, and maps a display name back to a
 * two-letter language code. Convert asks the framework's culture table directly. ConvertBack
 * searches only the CultureViewModel.CultureInfos list, so a culture missing from that list
 * converts back to null.
 */
using System;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Project.App.Culture;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
    /// <summary>
    /// Converts between a culture's DisplayName and the culture id.
    /// </summary>
    public sealed class CultureCodeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string cultureCode = (string)value;

            if (string.IsNullOrEmpty(cultureCode))
                return null;

            // GetCultureInfo throws CultureNotFoundException for a code the framework does not
            // know.
            return System.Globalization.CultureInfo.GetCultureInfo(cultureCode).DisplayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string displayName = (string)value;

            if (string.IsNullOrEmpty(displayName))
                return null;

            return CultureViewModel.CultureInfos.FirstOrDefault((ci) => ci.DisplayName == displayName)?.TwoLetterISOLanguageName;
        }
    }
}
