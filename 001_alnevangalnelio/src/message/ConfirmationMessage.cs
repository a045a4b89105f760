namespace alnevan.galnelio.message
{
	/// <summary>
	/// Provides functionality of a confirmation message
	/// </summary>
	public class ConfirmationMessage : MessageBase
	{
		// life cycle

		/// <summary>
		/// Constructor
		/// </summary>
		public ConfirmationMessage()
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ConfirmationMessage(ConfirmationMessage confirmationMessage)
			: base(confirmationMessage)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ConfirmationMessage(string caption, string details)
			: base(caption, details)
		{ }
	}
}
