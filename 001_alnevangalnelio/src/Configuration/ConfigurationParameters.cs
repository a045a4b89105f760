namespace alnevan.galnelio.configuration
{
	/// <summary>
	/// Keys for the system-managed state added to a returned configuration.
	/// </summary>
	public static class ConfigurationParameters
	{
		/// <summary>
		/// Globally unique id to an object.
		/// </summary>
		public const string Id = "Id";
		
		/// <summary>
		/// System managed flag indicating the state of the configuration.
		/// </summary>
		public const string ConfigState = "ConfigState";

		/// <summary>
		/// System managed flag indicating the configuration was not found and the default
		/// configuration object is being returned.
		/// </summary>
		public const string ConfigStateInherited = "ConfigStateInherited";

		/// <summary>
		/// System managed flag indicating the configuration was found and an override
		/// object is being returned.
		/// </summary>
		public const string ConfigStateOverridden = "ConfigStateOverridden";

		/// <summary>
		/// System managed entity id of the configuration entity.
		/// </summary>
		public const string ConfigEntityId = "ConfigEntityId";

		/// <summary>
		/// System managed partition id of the configuration entity.
		/// </summary>
		public const string ConfigEntityPartitionId = "ConfigEntityPartitionId";

		/// <summary>
		/// System managed entity id of the system configuration entity that was
		/// found to be the nearest parent.
		/// </summary>
		public const string InheritedConfigEntityId = "InheritedConfigEntityId";

		/// <summary>
		/// System managed partition id of the nearest system configuration entity.
		/// </summary>
		public const string InheritedConfigPartitionId = "InheritedConfigPartitionId";
	}
}
