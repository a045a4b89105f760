namespace alnevan.galnelio.entity.data.state
{
	#region StateXml

	/// <summary>
	/// Xml shema definitions used by State serialization and deserialization
	/// </summary>
	public static class StateXml
	{
		/// <summary>
		/// These names are the element text written to and read from State xml, so renaming a value
		/// breaks documents already saved.
		/// </summary>
		public const string Id = "Id";
		public const string CurrentState = "CurrentState";
		public const string CreatedDateTime = "CreatedDateTime";
		public const string PersonalDomainKey = "PersonalDomainKey";
		public const string OwnerFirstName = "OwnerFirstName";
		public const string OwnerLastName = "OwnerLastName";
	}

	#endregion StateXml
}
