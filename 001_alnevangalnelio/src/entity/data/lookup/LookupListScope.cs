namespace alnevan.galnelio.entity.data.lookup
{
	/// <summary>
	///     The scope of visiblity for the lookup list
	/// </summary>
	public enum LookupListScope
	{
		/// <summary>
		///     The lookup is visible only from the calling partition
		/// </summary>
		Default,

		/// <summary>
		///     The lookup is stored on the domain and accessible to all with access
		/// </summary>
		Domain
	}
}
