namespace alnevan.galnelio.message
{
	/// <summary>
	/// Provides functionality of a notification message
	/// </summary>
	public class NotificationMessage : MessageBase
	{
		// life cycle

		/// <summary>
		/// Constructor
		/// </summary>
		public NotificationMessage()
		{ }
		
		/// <summary>
		/// Constructor
		/// </summary>
		public NotificationMessage(NotificationMessage notificationMessage)
			: base(notificationMessage)
		{ }
	
		/// <summary>
		/// Constructor
		/// </summary>
		public NotificationMessage(string caption, string detail)
			: base(caption, detail)
		{ }
	}
}
