using alnevan.galnelio.hub.messageaction;
using alnevan.galnelio.staticapplication.log;
using alnevan.galnelio.file;
using System;
using System.Linq;
using alnevan.galnelio.storage;
using alnevan.galnelio.email;

namespace alnevan.galnelio.messaging.log
{
	public class MessageLogData : ILogData
	{
		#region Public
		public long Id { get; set; }

		// This should be a string in order to be able to do a search over it.  Logs execute the contains filter over the original/display value which when the id is a
		// number gets converted to a comma delimited number
		public string IdLogData
		{
			get { return this.Id.ToString(); }
		}

		public string From { get; set; }
		public string To { get; set; }
		public string Subject { get; set; }
		public DateTime ReceivedDate { get; set; }
		public DateTime? ReadDate { get; set; }
		public DateTime SentDate { get; set; }
		public bool HasAttachments { get; set; }
		#endregion

		#region Constructors
		public MessageLogData()
		{ }

		/// <summary>
		/// The row id is AlnevanPersonMessageId, not Id. Sent shows the created time, and To joins
		/// display names with commas.
		/// </summary>
		public MessageLogData(Message galnelioMessage)
		{
			this.Id = galnelioMessage.AlnevanPersonMessageId;
			this.From = galnelioMessage.FromParticipant?.Label;
			this.To = MessageParticipantHelper.GetParticipantDisplayList(galnelioMessage.ToParticipants, ",");
			this.Subject = galnelioMessage.Subject;
			this.ReceivedDate = galnelioMessage.ReceivedDateTime;
			// ReadDateTime is not nullable on Message, so an unread message shows its default
			// value here, not null.
			this.ReadDate = galnelioMessage.ReadDateTime;
			this.SentDate = galnelioMessage.CreatedDateTime;
			// Throws if either attachment list was set to null.
			this.HasAttachments = galnelioMessage.AttachmentsInStorage.Any() || galnelioMessage.Attachments.Any();
		}
		#endregion
	}
}
