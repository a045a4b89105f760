namespace alnevan.galnelio.app.supplement
{
	/// <summary>
	/// Specifies whether an application-specified recurrence is configurable through the UI.
	/// </summary>
    public enum RecurrenceInternalType
    {
		/// <summary>
		/// Default, Manual or Automatic recurrence.
		/// </summary>
		Default,
		Manual,
		Automatic
    }	
}
