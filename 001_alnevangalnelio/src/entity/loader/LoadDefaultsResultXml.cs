namespace alnevan.galnelio.entity.loader
{
	#region LoadDefaultsResultXml

	/// <summary>
	/// Xml shema definitions used by LoadDefaultsResult serialization and deserialization
	/// </summary>
	public static class LoadDefaultsResultXml
	{
		/// <summary>
		/// Each result pairs an EntitySet with the EntityDefaultContext it was loaded for.
		/// </summary>
		public const string LoadDefaultsResult = "LoadDefaultsResult";
		public const string LoadDefaultsResults = "LoadDefaultsResults";
		public const string EntitySet = "EntitySet";
		public const string EntityDefaultContext = "EntityDefaultContext";
	}

	#endregion LoadDefaultsResultXml
}
