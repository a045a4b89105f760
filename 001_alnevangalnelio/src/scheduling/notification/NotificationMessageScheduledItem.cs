/*
 * Abstract base for notification scheduled items, carrying message content, sender, participants,
 * header, footer and attachment switches and optional email disables. The parameterless
 * constructor starts an empty participant list and fixes the entity definition name; the copy
 * constructor chains to ScheduledItem's copy constructor for key, schedules and run data, then
 * copies the message fields.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.messaging;
using System.Collections.Generic;

namespace alnevan.galnelio.scheduling.notification
{
	public abstract class NotificationMessageScheduledItem : ScheduledItem
	{
		#region Properties
		public string Subject { get; set; }
		public string Body { get; set; }
		public string HostApp { get; set; }
		public List<MessageParticipant> Participants { get; set; }
		public MessageParticipant From { get; set; }
		public BooleanType IncludeStandardHeader { get; set; }
		public BooleanType IncludeAttachments { get; set; }
		public BooleanType IncludeStandardFooter { get; set; }
		public bool? AdhocEmailDisabled { get; set; }
		public bool? OutboundEmailDisabled { get; set; }
		#endregion

		#region Constructors
		public NotificationMessageScheduledItem()
		{
			Participants = new List<MessageParticipant>();
			EntityDef = "alnevan_Scheduling.alnevan_NotificationMessageScheduledItem";
		}
		public NotificationMessageScheduledItem(NotificationMessageScheduledItem notificationMessageScheduledItem, bool copyKeys)
			: base(notificationMessageScheduledItem, copyKeys)
		{
			Subject = notificationMessageScheduledItem.Subject;
			Body = notificationMessageScheduledItem.Body;
			HostApp = notificationMessageScheduledItem.HostApp;
			// From is assigned as is, not passed through MessageParticipant's copy constructor the
			// way the participants below are.
			From = notificationMessageScheduledItem.From;
			IncludeStandardHeader = notificationMessageScheduledItem.IncludeStandardHeader;
			IncludeStandardFooter = notificationMessageScheduledItem.IncludeStandardFooter;
			IncludeAttachments = notificationMessageScheduledItem.IncludeAttachments;
			AdhocEmailDisabled = notificationMessageScheduledItem.AdhocEmailDisabled;
			OutboundEmailDisabled = notificationMessageScheduledItem.OutboundEmailDisabled;

			// A new list is built per copy; each participant goes through MessageParticipant's
			// copy constructor with the same copyKeys, and the source list must not be null.
			Participants = new List<MessageParticipant>();
			foreach (var participant in notificationMessageScheduledItem.Participants)
			{
				Participants.Add(new MessageParticipant(participant, copyKeys));
			}
		}
		#endregion
	}
}
