namespace alnevan.galnelio.app.supplement
{
	/// <summary>
	/// Specifies how a serialized entity should be positioned relative to ones with the same name, in terms of the method called on the parent/target.
	/// </summary>
	public enum SupplementPositionType
	{
		/// <summary>
		/// Default uses no named positioning; the other members position an entry before or after a
		/// named one, or first or last.
		/// </summary>
		Default,
		BeforeNamed,
		AfterNamed,
		First,
		Last
	}
}
