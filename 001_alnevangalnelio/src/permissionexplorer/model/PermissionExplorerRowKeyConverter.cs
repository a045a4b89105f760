using System;
using System.ComponentModel;
using System.Globalization;

namespace alnevan.galnelio.permissionexplorer.model
{
	/// <summary>
	/// Turns a PermissionExplorerRowKey into its text form and back, so it can stand as a key in serialized dictionaries.
	/// </summary>
	public class PermissionExplorerRowKeyConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string text)
			{
				var parts = text.Split('|');
				return new PermissionExplorerRowKey(long.Parse(parts[0], CultureInfo.InvariantCulture), long.Parse(parts[1], CultureInfo.InvariantCulture), long.Parse(parts[2], CultureInfo.InvariantCulture), short.Parse(parts[3], CultureInfo.InvariantCulture));
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
