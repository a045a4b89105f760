namespace alnevan.galnelio.common
{
	/// <summary>
	/// The context reference type used to determine where a given resource should originate.
	/// </summary>
	public enum ResourceContext
	{
		/// <summary>
		/// Domain = 0 is the default context.
		/// </summary>
		Domain = 0,
		Community,
		Pdf,
	}
}
