namespace alnevan.galnelio.hook
{
	/// <summary>
	/// Describes the PlatformHook.Type values.
	/// </summary>
	public enum PlatformHookType
	{
		/// <summary>
		/// Default is the fallback both loaders use when Type is missing or unrecognized.
		/// </summary>
		Default,
		Validate,
		OnCollectListingFilter,
		OnFilterListings,
		OnCollectSingleListingFilter,
		OnFilterSingleListing
	}
}
