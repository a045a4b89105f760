/*
 * Turns an enum value into descriptive text. It uses the summary from the XML documentation file
 * when one is found, then the Description of a DescriptionAttribute placed first on the field,
 * then the member name. The conversion is one-way, and ConvertBack leaves the source untouched.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using System.Windows.Data;
using static alnevan.resourcebuilder.kBuilder.Core.Documentation.Documentation;

namespace alnevan.resourcebuilder.kBuilder.Converters
{
	public class EnumToDescriptionConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Any value that is not an enum, null included, converts to null.
			if (value is not Enum en)
				return null;

			var info = en.GetType().GetField(en.ToString());

			var docInfo = info.GetDocumentation();

            if (docInfo != Core.Documentation.DocumentationInfo.Empty)
                return docInfo.Summary;

			var attrs = info.GetCustomAttributes(false);

			if (attrs.Length == 0)
				return en.ToString();

			// Any first attribute other than a DescriptionAttribute makes the
			// cast give null, and the member name is used instead.
			return (attrs[0] as DescriptionAttribute)?.Description ?? en.ToString();
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;
	}
}
