namespace alnevan.galnelio.entity.data.lookup
{
	/// <summary>
	///     Specifies the operation being targeted to the lookup list save operation
	/// </summary>
	public enum LookupListCommand
	{
		/// <summary>
		///     Get the list by name
		/// </summary>
		GetByName,

		/// <summary>
		///     Get by all lookups for the specified app
		/// </summary>
		GetByApp,

		/// <summary>
		///     Save operation - will just save
		/// </summary>
		Save,

		/// <summary>
		///     Save operation - will save to a new partition
		/// </summary>
		SaveToNewPartition,

		/// <summary>
		///     Removes the lookup
		/// </summary>
		Remove
	}
}
