/*
 * Turns an enum value into a display name. It prefers the name from the XML documentation file,
 * then the DisplayName of a DisplayNameAttribute placed first on the field, then the member name.
 * ConvertBack does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using static alnevan.resourcebuilder.kBuilder.Core.Documentation.Documentation;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
	public class EnumToDisplayNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var enumValue = (Enum)value;
			var info = enumValue.GetType().GetField(enumValue.ToString());

			var docInfo = info.GetDocumentation();

            // Empty means no documentation entry was found for this field.
            if (docInfo != Core.Documentation.DocumentationInfo.Empty)
                return docInfo.Name;

			var attrs = info.GetCustomAttributes(false);

			if (attrs.Length == 0)
				return enumValue.ToString();

			return (attrs[0] as DisplayNameAttribute).DisplayName;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;
    }
}
