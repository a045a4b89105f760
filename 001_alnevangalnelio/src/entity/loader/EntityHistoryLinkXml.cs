/*
 * Holds the xml names for entity history links, with EntityHistoryLinks as the container and
 * EntityHistoryLink as each item.
 */
namespace alnevan.galnelio.entity.loader
{
	#region EntityHistoryLinkXml

	/// <summary>
	/// Xml shema definitions used by EntityHistoryLink serialization and deserialization
	/// </summary>
	public static class EntityHistoryLinkXml
	{
		/// <summary>
		/// AttributeName has the same value as EntityDefXml.AttributeName, and it is a separate
		/// string from AttributeLabel.
		/// </summary>
		public const string AttributeName = "AttributeName";
        public const string AttributeLabel = "AttributeLabel";
		public const string EntityHistoryLink = "EntityHistoryLink";
		public const string EntityHistoryLinks = "EntityHistoryLinks";
		public const string EntityId = "EntityId";
		public const string IsActive = "IsActive";
		public const string ModifiedBy = "ModifiedBy";
		public const string ShortLabel = "ShortLabel";
		public const string ModifiedDateTime = "ModifiedDateTime";
	}

	#endregion EntityHistoryLinkXml
}
