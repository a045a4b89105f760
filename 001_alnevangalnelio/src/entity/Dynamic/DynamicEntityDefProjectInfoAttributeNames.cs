/*
 * Attribute names of the DynamicEntityDefProjectInfo definition, equal to their identifiers;
 * DynamicEntityDefMetaData here names an attribute, not the entity definition constant of that
 * name.
 */
namespace alnevan.galnelio.entity.Dynamic
{
	/// <summary>
	/// Auto Generated from: alnevan_DynamicDefinition.DynamicEntityDefProjectInfo$S_StaticEntity_cs,alnevan_DynamicDefinition.DynamicEntityDefProjectInfo""
	/// </summary>
	public static class DynamicEntityDefProjectInfoAttributeNames
	{
		public const string DynamicEntityDefMetaData = "DynamicEntityDefMetaData";
		public const string TotalAttributesCount = "TotalAttributesCount";
		public const string FilledAttributesCount = "FilledAttributesCount";
	}
}
