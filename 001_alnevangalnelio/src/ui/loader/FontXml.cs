/*
 * Font names: the element, IsBold, IsItalic, Name and Size; ControlXml uses FontIsBold-style texts
 * instead.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class FontXml
	{
		public const string Font = @"Font";
		public const string IsBold = @"IsBold";
		public const string IsItalic = @"IsItalic";
		public const string Name = @"Name";
		public const string Size = @"Size";
	}
}
