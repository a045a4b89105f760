namespace alnevan.galnelio.entity.Dynamic
{
	/// <summary>
	/// Auto Generated from: alnevan_DynamicDefinition.DynamicEntityDef$S_StaticEntity_cs,alnevan_DynamicDefinition.DynamicEntityDef
	/// </summary>
	public static class DynamicEntityDefAttributeNames
	{
		/// <summary>
		/// Attribute holding the per-project info records of a dynamic definition.
		/// </summary>
		public const string ProjectsInfo = "ProjectsInfo";
	}
}
