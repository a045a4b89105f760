/*
 * Holds one message with its participants, attachments, content variants and links to entity
 * records, and can produce an independent copy of it. CreateCopy starts a fresh instance from the
 * private constructor and fills its lists through the private copy helpers, which clone each
 * element, so adding to or removing from the copy's lists leaves the source lists unchanged.
 * ReceivedViaBcc and AllParticipants are rebuilt on every read and skipped by JSON serialization.
 * SetEntityDataInfo flattens identifiers from an EntityData record into plain properties.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.staticapplication;
using alnevan.galnelio.storage;
using alnevan.galnelio.entity;
using alnevan.galnelio.token;
using alnevan.galnelio.email;

namespace alnevan.galnelio.messaging
{
	public class Message : IAccessLevelInfo
	{
		public const int MAX_MSGS_PER_OPERATION = 100;

		/// <summary>
		/// Json.NET also uses this constructor, so a payload that omits a list still yields an
		/// empty list; an explicit null in the payload still sets that list to null, and CreateCopy
		/// checks each list for null for that case.
		/// </summary>
		[JsonConstructor]
		private Message()
		{
			this.AssignedTo = new List<MessageParticipant>();
			this.Attachments = new List<FileItem>();
			this.AttachmentsInStorage = new List<StorageFile>();
			this.BccParticipants = new List<MessageParticipant>();
			this.CcParticipants = new List<MessageParticipant>();
			this.Documents = new List<MessageDocument>();
			this.ToParticipants = new List<MessageParticipant>();
			this.EntityHistoryKeyList = new List<EntityKey>( );
		}

		/// <summary>
		/// The only public constructor, so callers choose the outbound-email setting up front; the
		/// empty lists come from the chained private constructor.
		/// </summary>
		public Message( bool outboundEmailDisabled ) : this()
		{
			this.OutboundEmailDisabled = outboundEmailDisabled;
		}

		#region Public
		/// <summary>
		/// Clones list contents and FromParticipant and assigns the other values directly.
		/// Documents, PreviousFolder, DoNotProcessCcAndBccParticipants and
		/// DoNotProcessToParticipants are not assigned, so the copy keeps an empty Documents list
		/// and null for the rest.
		/// </summary>
		public Message CreateCopy()
		{
			// The private constructor gives the copy empty lists for the helpers to append into;
			// OutboundEmailDisabled is therefore assigned further down rather than through the
			// public constructor.
			Message copy = new Message();
			if (this.Attachments != null)
				this.copyAttachments(this.Attachments, copy.Attachments);
			if (this.AttachmentsInStorage != null)
				this.copyAttachmentsInStorage(this.AttachmentsInStorage, copy.AttachmentsInStorage);
			if (this.AssignedTo != null)
				this.copyParticipants(this.AssignedTo, copy.AssignedTo);
			if (this.BccParticipants != null)
				this.copyParticipants(this.BccParticipants, copy.BccParticipants);
			if (this.CcParticipants != null)
				this.copyParticipants(this.CcParticipants, copy.CcParticipants);
			if (this.ToParticipants != null)
				this.copyParticipants(this.ToParticipants, copy.ToParticipants);
			if( this.EntityHistoryKeyList != null )
			{
				this.copyEntityHistoryKeyList( this.EntityHistoryKeyList, copy.EntityHistoryKeyList );
			}

			copy.MessageId = this.MessageId;
			copy.Body = this.Body;
			copy.Folder = this.Folder;
			if (this.FromParticipant != null)
				copy.FromParticipant = new MessageParticipant(this.FromParticipant, true);
			copy.Id = this.Id;
			copy.AlnevanPersonMessageId = this.AlnevanPersonMessageId;
			copy.PartitionName = this.PartitionName;
			copy.ReadDateTime = this.ReadDateTime;
			copy.CreatedDateTime = this.CreatedDateTime;
			copy.ReceivedDateTime = this.ReceivedDateTime;
			copy.SourceType = this.SourceType;
			copy.Subject = this.Subject;

			copy.ForwardFromOutlookClient = this.ForwardFromOutlookClient;
			copy.OutlookSender = this.OutlookSender;

			copy.Inbox = this.Inbox;

			copy.CultureCode = this.CultureCode;

			copy.DisableSubjectTemplatization = this.DisableSubjectTemplatization;
			copy.DisableStandardFooter = this.DisableStandardFooter;
			copy.AlwaysSendMessageToEmail = this.AlwaysSendMessageToEmail;
			copy.EmailBody = this.EmailBody;
			copy.EmailSubject = this.EmailSubject;
			copy.LinkedEntityKey = this.LinkedEntityKey;

			copy.OutboundEmailDisabled = this.OutboundEmailDisabled;
			copy.AdhocEmailDisabled = this.AdhocEmailDisabled;
			copy.ContextAppName = this.ContextAppName;
			copy.ContextDomainPartitionId = this.ContextDomainPartitionId;
			copy.ContextPartitionId = this.ContextPartitionId;
			copy.EnforceRestrictedDomains = this.EnforceRestrictedDomains;

			// Copy the previously calculated data but do not recalculate it in the copy
			copy.AccessLevelWarning = this.AccessLevelWarning;
			copy.AccessLevelValue = this.AccessLevelValue;

			// Each pre-cultured value gets its own Copy, so changing it on the copy leaves this
			// message alone; null stays null.
			copy.PreCulturedBody = PreCulturedBody == null ? null : PreCulturedBody.Copy();
			copy.PreCulturedSubject = PreCulturedSubject == null ? null : PreCulturedSubject.Copy();
			copy.PreCulturedEmailBody = PreCulturedEmailBody == null ? null : PreCulturedEmailBody.Copy();
			copy.PreCulturedEmailSubject = PreCulturedEmailSubject == null ? null : PreCulturedEmailSubject.Copy();
			copy.PreCulturedRedactedBody = PreCulturedRedactedBody == null ? null : PreCulturedRedactedBody.Copy();
			copy.PreCulturedRedactedSubject = PreCulturedRedactedSubject == null ? null : PreCulturedRedactedSubject.Copy();

			copy.MessageType = this.MessageType;

			copy.CopyToCommunications = this.CopyToCommunications;
			copy.CopyToCommunicationsDomainId = this.CopyToCommunicationsDomainId;
			copy.CopyToCommunicationsPartitionId = this.CopyToCommunicationsPartitionId;

			copy.RedactedBody = this.RedactedBody;
			copy.RedactedSubject = this.RedactedSubject;

			copy.EntityDataDomainKey = this.EntityDataDomainKey;
			copy.EntityDataPartitionId = this.EntityDataPartitionId;
			copy.EntityDataId = this.EntityDataId;
			copy.EntityDataEntityDef = this.EntityDataEntityDef;
			copy.EntityDataHubPath = this.EntityDataHubPath;

			copy.HubTaskEntityDataDomainKey = this.HubTaskEntityDataDomainKey;
			copy.HubTaskEntityDataId = this.HubTaskEntityDataId;

			copy.HubShadowTaskEntityDataDomainKey = this.HubShadowTaskEntityDataDomainKey;
			copy.HubShadowTaskEntityDataId = this.HubShadowTaskEntityDataId;

			return copy;
		}
		#endregion
		#region Private
		/// <summary>
		/// Clones each file item and, when present, its SourceFileItem, so both levels are new
		/// objects in the copy.
		/// </summary>
		private void copyAttachments(List<FileItem> from, List<FileItem> to)
		{
			foreach (FileItem item in from)
			{
				FileItem newItem = new FileItem(item, true);
				if (item.SourceFileItem != null)
				{
					newItem.SourceFileItem = new FileItem(item.SourceFileItem, true);
				}
				to.Add(newItem);
			}
		}

		private void copyAttachmentsInStorage(List<StorageFile> from, List<StorageFile> to)
		{
			foreach (StorageFile item in from)
				to.Add(new StorageFile(item));
		}

		/// <summary>
		/// Passing true keeps Key, CommunityContactKey and LocalContactKey on each cloned
		/// participant.
		/// </summary>
		private void copyParticipants(List<MessageParticipant> from, List<MessageParticipant> to)
		{
			foreach (MessageParticipant item in from)
				to.Add(new MessageParticipant(item, true));
		}

		/// <summary>
		/// Each history key is rebuilt with the EntityKey copy constructor, so the copy holds its
		/// own key objects.
		/// </summary>
		private void copyEntityHistoryKeyList( List<EntityKey> from, List<EntityKey> to )
		{
			foreach( EntityKey item in from )
				to.Add( new EntityKey( item ) );
		}
		#endregion

		#region Info
		public string MessageId { get; set; }
		public List<MessageParticipant> AssignedTo { get; set; }
		public List<FileItem> Attachments { get; set; }
		public List<StorageFile> AttachmentsInStorage { get; set; }
		public List<MessageParticipant> BccParticipants { get; set; }
		public string Body { get; set; }
		public List<MessageParticipant> CcParticipants { get; set; }
		public List<MessageDocument> Documents { get; set; }
		public string Folder { get; set; }
		public string PreviousFolder { get; set; }
		public MessageParticipant FromParticipant { get; set; }
		public long Id { get; set; }
		public long AlnevanPersonMessageId { get; set; }
		public string PartitionName { get; set; }
		public DateTime ReadDateTime { get; set; }
		public DateTime CreatedDateTime { get; set; }
		public DateTime ReceivedDateTime { get; set; }
		public string SourceType { get; set; }
		public string Subject { get; set; }
		public List<MessageParticipant> ToParticipants { get; set; }
		public bool ForwardFromOutlookClient { get; set; }
		public string OutlookSender { get; set; }
		public string Inbox { get; set; }
		public string CultureCode { get; set; }
		public bool DisableSubjectTemplatization { get; set; }
		public bool DisableStandardFooter { get; set; }
		public bool AlwaysSendMessageToEmail { get; set; }
		public string EmailBody { get; set; }
		public string EmailSubject { get; set; }
		public PreCulturedContent PreCulturedBody { get; set; }
		public PreCulturedContent PreCulturedSubject { get; set; }
		public PreCulturedContent PreCulturedEmailBody { get; set; }
		public PreCulturedContent PreCulturedEmailSubject { get; set; }
		public PreCulturedContent PreCulturedRedactedBody { get; set; }
		public PreCulturedContent PreCulturedRedactedSubject { get; set; }
		public string LinkedEntityKey { get; set; }
		public bool OutboundEmailDisabled { get; set; }
		public bool AdhocEmailDisabled { get; set; }
		public string ContextAppName { get; set; }
		public long? ContextDomainPartitionId { get; set; }
		public long? ContextPartitionId { get; set; }
		public string AccessLevelWarning { get; set; }
		public int? AccessLevelValue { get; set; }
		public bool EnforceRestrictedDomains { get; set; }
		public MessageType MessageType { get; set; }
		public bool? CopyToCommunications { get; set; }
		public long? CopyToCommunicationsDomainId { get; set; }
		public long? CopyToCommunicationsPartitionId { get; set; }
		public List<EntityKey> EntityHistoryKeyList { get; set; }
		public string RedactedBody { get; set; }
		public string RedactedSubject { get; set; }
		public long? EntityDataPartitionId { get; set; }
		public string EntityDataDomainKey { get; set; }
		public long? EntityDataId { get; set; }
		public string EntityDataEntityDef { get; set; }
		public string EntityDataHubPath { get; set; }
		public string HubTaskEntityDataDomainKey { get; set; }
		public long? HubTaskEntityDataId { get; set; }
		public string HubShadowTaskEntityDataDomainKey { get; set; }
		public long? HubShadowTaskEntityDataId { get; set; }
		public bool? DoNotProcessCcAndBccParticipants { get; set; }
		public bool? DoNotProcessToParticipants { get; set; }

		/// <summary>
		/// Only body, subject, email body and email subject are checked; the two redacted
		/// pre-cultured values never make this true.
		/// </summary>
		[JsonIgnore]
		public bool HasPreCultured
		{
			get
			{
				return PreCulturedBody != null ||
					PreCulturedSubject != null ||
					PreCulturedEmailBody != null ||
					PreCulturedEmailSubject != null;
			}
		}

		#region CalculatedIelds
		/// <summary>
		/// True when Inbox matches no To or Cc address, compared case-insensitively. For example, a
		/// To address equal to Inbox but written in different case gives false, while empty To and
		/// Cc lists give true. Both lists must be non-null because Where throws on null. A
		/// participant with no email address compares as null, which matches a null Inbox and gives
		/// false.
		/// </summary>
		[JsonIgnore]
		public bool ReceivedViaBcc
		{
			get
			{
				if (CcParticipants.Where(ccParticipant => string.Compare(ccParticipant.EmailAddress?.Address, this.Inbox, true) == 0).Any())
					return false;

				if (ToParticipants.Where(toParticipant => string.Compare(toParticipant.EmailAddress?.Address, this.Inbox, true) == 0).Any())
					return false;

				return true;
			}
		}

		/// <summary>
		/// Builds a new list on each read in the order From, To, Cc, Bcc, skipping a null From and
		/// null or empty lists; duplicates across lists are kept. The list is new, but its elements
		/// are the message's own participant objects.
		/// </summary>
		[JsonIgnore]
		public List<MessageParticipant> AllParticipants 
		{ 
			get
			{
				var messageParticipant = new List<MessageParticipant>();
				if (this.FromParticipant != null)
				{
					messageParticipant.Add(this.FromParticipant);
				}

				if ((this.ToParticipants?.Count ?? 0) > 0)
				{
					messageParticipant.AddRange(this.ToParticipants);
				}

				if ((this.CcParticipants?.Count ?? 0) > 0)
				{
					messageParticipant.AddRange(this.CcParticipants);
				}

				if ((this.BccParticipants?.Count ?? 0) > 0)
				{
					messageParticipant.AddRange(this.BccParticipants);
				}

				return messageParticipant;
			}
		}
		#endregion
		#endregion

		#region Operations
		/// <summary>
		/// A null entityData sets all five entity fields to null. A non-blank hubPath overrides the
		/// record's own hub path, so passing "  " falls back to entityData.HubPath(). The hub task
		/// and shadow task fields are always overwritten, so leaving those arguments out clears
		/// earlier values.
		/// </summary>
		public void SetEntityDataInfo( EntityData entityData
			, string hubPath = null
			, string hubTaskEntityDataDomainKey = null
			, long? hubTaskEntityDataId = null
			, string hubShadowTaskEntityDataDomainKey = null
			, long? hubShadowTaskEntityDataId = null )
		{
			this.EntityDataDomainKey = entityData?.DomainKey( );
			this.EntityDataEntityDef = entityData?.EntityDef( );
			this.EntityDataPartitionId = entityData?.PartitionId( );
			this.EntityDataHubPath = string.IsNullOrWhiteSpace( hubPath ) ? entityData?.HubPath( ) : hubPath;
			this.EntityDataId = entityData?.Id( );
			this.HubTaskEntityDataDomainKey = hubTaskEntityDataDomainKey;
			this.HubTaskEntityDataId = hubTaskEntityDataId;
			this.HubShadowTaskEntityDataDomainKey = hubShadowTaskEntityDataDomainKey;
			this.HubShadowTaskEntityDataId = hubShadowTaskEntityDataId;
		}
		#endregion
	}
}
