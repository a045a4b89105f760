namespace alnevan.galnelio.communications
{
	/// <summary>
	/// Command types that can be executed for a entity via Gherkin scripting.
	/// </summary>
	public enum CommunicationsCommand
	{
		/// <summary>
		/// Send = 0 is the only command and the default value.
		/// </summary>
		Send = 0,
	}
}
