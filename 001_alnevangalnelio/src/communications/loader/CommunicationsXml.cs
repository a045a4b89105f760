/*
 * Element names for communication records, with each constant holding its own name as text.
 */
namespace alnevan.galnelio.communications.loader
{
	/// <summary>
	/// Id, Communicationss, Communications and Format comes from base Entity.
	/// </summary>
	public static class CommunicationsXml
	{
		public const string Communications = "Communications";
		/// <summary>
		/// Communicationss is the plural element, formed by appending s to Communications, double s
		/// included.
		/// </summary>
		public const string Communicationss = "Communicationss";
		public const string Attachments = "Attachments";
		public const string BccParticipants = "BccParticipants";
		public const string Body = "Body";
		public const string CcParticipants = "CcParticipants";
		public const string Documents = "Documents";
		public const string Folder = "Folder";
		public const string FromParticipant = "FromParticipant";
		/// <summary>
		/// Id is the same text as kXml.Id, so either constant finds this element.
		/// </summary>
		public const string Id = "Id";
		public const string Number = "Number";
		public const string PartitionName = "PartitionName";
		/// <summary>
		/// ReceivedDateTime, unlike Date and Time below, is a single element name.
		/// </summary>
		public const string ReceivedDateTime = "ReceivedDateTime";
		public const string Subject = "Subject";
		public const string ToParticipants = "ToParticipants";

		// Letter
		public const string Enclosures = "Enclosures";
		public const string SalutationType = "SalutationType";
		public const string Closing = "Closing";

		// Log
		public const string SentVia = "SentVia";
		public const string CallDuration = "CallDuration";
        public const string Voicemail = "Voicemail";

		// Meeting Minutes
		public const string Date = "Date";
		public const string Time = "Time";

		// Transmittal.Correspondence
		public const string CommunicationType = "CommunicationType";
	}
}
