/*
 * Attribute names for the DynamicEntityDefAttributeMetaData definition, held as constants whose
 * values equal their identifiers; as const strings they are copied into callers at compile time,
 * so changing one needs callers rebuilt.
 */
namespace alnevan.galnelio.entity.Dynamic
{
	/// <summary>
	/// Auto Generated from: alnevan_DynamicDefinition.DynamicEntityDefAttributeMetaData$S_StaticEntity_cs,alnevan_DynamicDefinition.DynamicEntityDefAttributeMetaData""
	/// </summary>
	public static class DynamicEntityDefAttributeMetaDataAttributeNames
	{
		public const string DataType = "DataType";
		public const string IsVisible = "IsVisible";
		public const string Label = "Label";
		public const string LinkedEntityDef = "LinkedEntityDef";
		public const string Name = "Name";
		public const string AttributeDefinitionId = "AttributeDefinitionId";
		public const string Parent = "Parent";
		public const string LookupListName = "LookupListName";
	}
}
