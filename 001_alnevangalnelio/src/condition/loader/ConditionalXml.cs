/*
 * Names used when loading conditionals from XML; several match enum type names, such as DataType
 * and ComparisonType.
 */
namespace alnevan.galnelio.condition.loader
{
	/// <summary>
	/// Element name constants.
	/// </summary>
	public static class ConditionalXml
	{
		public const string Name = "Name";
		public const string Target = "Target";
		public const string Conditional = "Conditional";
		public const string ComparisonType = "ComparisonType";
		public const string DateType = "DateType";
		public const string DateOffsetType = "DateOffsetType";
		/// <summary>
		/// Conditionals is the plural of Conditional.
		/// </summary>
		public const string Conditionals = "Conditionals";
		public const string Parameter = "Parameter";
		public const string DataType = "DataType";
		/// <summary>
		/// HostScript and PlatformScript are two distinct element names, read separately.
		/// </summary>
		public const string HostScript = "HostScript";
		public const string PlatformScript = "PlatformScript";
		public const string FilterName = "FilterName";
	}
}
