/*
 * Element and value names shared by the culture loaders, so that reading and writing use the same
 * XML names.
 */
namespace alnevan.galnelio.culture.loader
{
	public class CultureXml
	{
		public const string Culture = "Culture";
		public const string Cultures = "Cultures";
		public const string Code = "Code";
		public const string ImportCultures = "ImportCultures";
		public const string Labels = "Labels";
		public const string Label = "Label";
		public const string Key = "Key";
	}
}
