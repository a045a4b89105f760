/*
 * Column identifiers for a message log; All lists the seven of them in declaration order, From
 * through HasAttachments, for callers that need every column.
 */
namespace alnevan.galnelio.messaging.log
{
	public static class MessageLogColumns
	{
		#region Public
		#region From
		public const string From = "FROM";
		#endregion
		#region To
		public const string To = "TO";
		#endregion
		#region Subject
		public const string Subject = "SUBJECT";
		#endregion
		#region Received
		public const string Received = "RECEIVED";
		#endregion
		#region Read
		public const string Read = "READ";
		#endregion
		#region Sent
		public const string Sent = "SENT";
		#endregion
		#region HasAttachments
		public const string HasAttachments = "HAS_ATTACHMENTS";
		#endregion

		/// <summary>
		/// A new column constant must also be added here to appear in All.
		/// </summary>
		public static readonly string[] All =
			{
				From,
				To,
				Subject,
				Received,
				Read,
				Sent,
				HasAttachments
			};
		#endregion
	}
}
