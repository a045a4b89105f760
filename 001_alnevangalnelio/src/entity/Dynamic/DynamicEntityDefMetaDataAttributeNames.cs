/*
 * Attribute names of the DynamicEntityDefMetaData definition; each value equals its identifier,
 * and IsVisible holds the same string as the attribute-metadata class's IsVisible.
 */
namespace alnevan.galnelio.entity.Dynamic
{
	/// <summary>
	/// Auto Generated from: alnevan_DynamicDefinition.DynamicEntityDefMetaData$S_StaticEntity_cs,alnevan_DynamicDefinition.DynamicEntityDefMetaData""
	/// </summary>
	public static class DynamicEntityDefMetaDataAttributeNames
	{
		public const string Attributes = "Attributes";
		public const string EntityDef = "EntityDef";
		public const string IsDynamic = "IsDynamic";
		public const string IsVisible = "IsVisible";
		public const string ParentEntityDefs = "ParentEntityDefs";
	}
}
