namespace alnevan.galnelio.app.supplement
{
	/// <summary>
	/// This enum determines how the supplement should be applied to the merged definitions of all loaded
	/// applications.
	/// </summary>
	public enum SupplementAction
	{
		/// <summary>
		/// None means the supplement applies no change.
		/// </summary>
		None,
		Add,
		Update,
		Remove
	}
}
