namespace alnevan.galnelio.app.supplement
{
	/// <summary>
	/// Specifies how a serialized hub def data link entnty should be positioned relative to ones with the same name,
	/// in terms of the method called on the parent/target.
	/// </summary>
	public enum HubDefDataLinkPositionType
	{
		/// <summary>
		/// Default means no named positioning. The other members position an entry before or after
		/// a named one, or first or last.
		/// </summary>
		Default,
		BeforeNamed,
		AfterNamed,
		First,
		Last
	}	
}
