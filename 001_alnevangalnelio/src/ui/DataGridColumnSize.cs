/*
 * One grid column's width, stored as entries in the inherited Properties bag under an element
 * named "Size" rather than in fields. Each value has a getter overload and a setter overload that
 * returns this, so calls chain, e.g. new DataGridColumnSize().Field("Amount").Width(120).
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
	public class DataGridColumnSize : Propertied
	{
		private static class Names
		{
			public const string DataGridColumnSize = "Size";
			public const string Field = "Field";
			public const string Width = "Width";
			public const string WidthUnitType = "WidthUnitType";
		}

		public string Field()
		{
			return Properties.String("Field");
		}
		public DataGridColumnSize Field(string field)
		{
			Properties.String("Field", field);
			return this;
		}
		public double Width()
		{
			return Properties.Double("Width");
		}
		public DataGridColumnSize Width(double width)
		{
			Properties.Double("Width", width);
			return this;
		}
		/// <summary>
		/// With no stored value this returns Pixel, so a size written with only Field and Width
		/// reads back as pixels.
		/// </summary>
		public DataGridColumnSizeUnitType WidthUnitType()
		{
			return Properties.EnumOrDefault<DataGridColumnSizeUnitType>("WidthUnitType", DataGridColumnSizeUnitType.Pixel);
		}
		public DataGridColumnSize WidthUnitType(DataGridColumnSizeUnitType widthUnitType)
		{
			Properties.Enum("WidthUnitType", widthUnitType);
			return this;
		}

		public DataGridColumnSize() : base("Size") { }
		/// <summary>
		/// Wraps an existing PropertyCollection instead of starting a new "Size" element.
		/// </summary>
		public DataGridColumnSize(PropertyCollection properties) : base(properties) { }
	}
}
