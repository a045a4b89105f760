/*
 * Converts a Message to and from an XElement, handing each nested part to its own loader:
 * participants to MessageParticipantLoader, attachments to FileItemLoader and StorageFileLoader,
 * documents to MessageDocumentLoader, history keys to EntityKeyLoader and pre-cultured texts to
 * PreCulturedContent. Collections and pre-cultured texts are child elements, while scalar values
 * go through the GetX and SetValue helpers. CreateFromXml and CreateXml must use the same element
 * and value names, so a name changed in one method has to change in the other or the value is lost
 * on the next read. Loaders are created anew on each call, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.file;
using alnevan.galnelio.entity;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.storage;
using alnevan.galnelio.storage.loader;
using alnevan.galnelio.token;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.messaging.loader
{
	public class MessageLoader
	{
		/// <summary>
		/// Builds a Message from XML written by CreateXml. Each child collection is read only when
		/// its element exists, so a missing element leaves that property as the Message constructor
		/// set it instead of assigning an empty list.
		/// </summary>
		public Message CreateFromXml(XElement messageXml)
		{
			// OutboundEmailDisabled is read first because the Message constructor takes it;
			// CreateXml writes it among the other scalar values.
			Message message = new Message(messageXml.GetBool(nameof(Message.OutboundEmailDisabled)));

			// One participant loader is reused for the AssignedTo, from, to, cc and bcc parts.
			MessageParticipantLoader messageParticipantLoader = new MessageParticipantLoader();

			XElement assignedToXml = messageXml.Element("AssignedTo");
			if (assignedToXml != null)
			{
				message.AssignedTo = messageParticipantLoader.CreateListFromXml(assignedToXml, "Participant").ToList();
			}

			XElement fromParticipantXml = messageXml.Element("FromParticipant");
			if (fromParticipantXml != null)
			{
				message.FromParticipant = messageParticipantLoader.CreateFromXml(fromParticipantXml);
			}

			XElement toParticipantsXml = messageXml.Element("ToParticipants");
			if (toParticipantsXml != null)
			{
				message.ToParticipants = messageParticipantLoader.CreateListFromXml(toParticipantsXml, "Participant").ToList();
			}

			XElement ccParticipantsXml = messageXml.Element("CcParticipants");
			if (ccParticipantsXml != null)
			{
				message.CcParticipants = messageParticipantLoader.CreateListFromXml(ccParticipantsXml, "Participant").ToList();
			}

			XElement bccParticipantsXml = messageXml.Element("BccParticipants");
			if (bccParticipantsXml != null)
			{
				message.BccParticipants = messageParticipantLoader.CreateListFromXml(bccParticipantsXml, "Participant").ToList();
			}

			XElement attachmentsXml = messageXml.Element("Attachments");
			if (attachmentsXml != null)
			{
				// Built with a null argument, the same as the FileItemLoader used in CreateXml.
				FileItemLoader fileItemLoader = new FileItemLoader(null);
				message.Attachments = fileItemLoader.CreateListFromXml(attachmentsXml, "File").ToList();
			}

			XElement attachmentsInStorageXml = messageXml.Element("AttachmentsInStorage");
			if (attachmentsInStorageXml != null)
			{
				var storageFileLoader = new StorageFileLoader();
				message.AttachmentsInStorage = storageFileLoader.CreateListFromXml(attachmentsInStorageXml, "StorageFile").ToList();
			}

			XElement documentsXml = messageXml.Element("Documents");
			if (documentsXml != null)
			{
				// No element names are passed here. The "Documents" name looked up above matches
				// the list name given to MessageDocumentLoader's base constructor, so the two must
				// stay in step.
				message.Documents = new MessageDocumentLoader().CreateListFromXml(documentsXml).ToList();
			}

			XElement entityHistoryKeyListXml = messageXml.Element("EntityHistoryKeyList");
			if (entityHistoryKeyListXml != null)
			{
				// Like Documents, the history key list is read without an item name; CreateXml
				// writes it under the same EntityHistoryKeyList name.
				message.EntityHistoryKeyList = new EntityKeyLoader().CreateListFromXml(entityHistoryKeyListXml).ToList();
			}

			// Scalar values follow. Where no default argument is given, a missing value takes
			// whatever the helper returns for it.
			message.Body = messageXml.GetString("Body");
			message.Folder = messageXml.GetString("Folder");
			message.Id = messageXml.GetLong("Id");
			message.AlnevanPersonMessageId = messageXml.GetLong("AlnevanPersonMessageId");
			message.PartitionName = messageXml.GetString("PartitionName");
			message.ReadDateTime = messageXml.GetDateTime("ReadDateTime");
			// A missing CreatedDateTime becomes DateTime.MinValue, while ReadDateTime and
			// ReceivedDateTime are read with no explicit default.
			message.CreatedDateTime = messageXml.GetDateTime("CreatedDateTime", DateTime.MinValue);
			message.ReceivedDateTime = messageXml.GetDateTime("ReceivedDateTime");
			message.SourceType = messageXml.GetString("SourceType");
			message.Subject = messageXml.GetString("Subject");
			message.ForwardFromOutlookClient = messageXml.GetBool(nameof(Message.ForwardFromOutlookClient));
			message.OutlookSender = messageXml.GetString("OutlookSender");
			message.CultureCode = messageXml.GetString("CultureCode");
			message.DisableSubjectTemplatization = messageXml.GetBool(nameof(Message.DisableSubjectTemplatization));
			message.DisableStandardFooter = messageXml.GetBool(nameof(Message.DisableStandardFooter));
			message.AlwaysSendMessageToEmail = messageXml.GetBool(nameof(Message.AlwaysSendMessageToEmail), false);
			// EmailBody and EmailSubject default to null, the same value CreateXml passes as the
			// third SetValue argument, so the two methods agree on the absent case.
			message.EmailBody = messageXml.GetString("EmailBody", null);
			message.EmailSubject = messageXml.GetString("EmailSubject", null);
			message.LinkedEntityKey = messageXml.GetString("LinkedEntityKey");
			message.MessageId = messageXml.GetString("MessageId");
			message.AdhocEmailDisabled = messageXml.GetBool("AdhocEmailDisabled");
			message.ContextAppName = messageXml.GetString(nameof(Message.ContextAppName));
			message.ContextDomainPartitionId = messageXml.GetLong(nameof(Message.ContextDomainPartitionId));
			message.ContextPartitionId = messageXml.GetLong(nameof(Message.ContextPartitionId));
			message.AccessLevelWarning = messageXml.GetString(nameof(Message.AccessLevelWarning));
			// TryGetInt gives a nullable result, so a missing AccessLevelValue stays null;
			// CreateXml writes it only when it has a value.
			message.AccessLevelValue = messageXml.TryGetInt(nameof(Message.AccessLevelValue));
			message.EnforceRestrictedDomains = messageXml.GetBool(nameof(Message.EnforceRestrictedDomains));
			// A missing MessageType becomes MessageType.Default.
			message.MessageType = messageXml.GetEnum(nameof(Message.MessageType), MessageType.Default);
			message.Inbox = messageXml.GetString(nameof(Message.Inbox));

			// CopyToCommunications is assigned only when its attribute exists, so null means
			// unspecified. CreateXml writes it only when HasValue, which keeps null distinct from
			// false across a round trip.
			if (messageXml.Attribute(nameof(Message.CopyToCommunications)) != null)
			{
				message.CopyToCommunications = messageXml.GetBool(nameof(Message.CopyToCommunications));
			}

			// Each pre-cultured text is a child element read through getPreCultured; a missing
			// element gives null.
			message.PreCulturedBody = this.getPreCultured(messageXml, "PreCulturedBody");
			message.PreCulturedSubject = this.getPreCultured(messageXml, "PreCulturedSubject");
			message.PreCulturedEmailBody = this.getPreCultured(messageXml, "PreCulturedEmailBody");
			message.PreCulturedEmailSubject = this.getPreCultured(messageXml, "PreCulturedEmailSubject");

			// TryGetLong keeps these IDs nullable, so a missing value stays null.
			message.CopyToCommunicationsDomainId = messageXml.TryGetLong(nameof(Message.CopyToCommunicationsDomainId));
			message.CopyToCommunicationsPartitionId = messageXml.TryGetLong(nameof(Message.CopyToCommunicationsPartitionId));

			message.EntityDataDomainKey = messageXml.GetString(nameof(Message.EntityDataDomainKey));
			message.EntityDataEntityDef = messageXml.GetString(nameof(Message.EntityDataEntityDef));
			message.EntityDataHubPath = messageXml.GetString(nameof(Message.EntityDataHubPath));
			message.EntityDataId = messageXml.TryGetLong(nameof(Message.EntityDataId));
			message.EntityDataPartitionId = messageXml.TryGetLong(nameof(Message.EntityDataPartitionId));
			message.HubTaskEntityDataDomainKey = messageXml.GetString(nameof(Message.HubTaskEntityDataDomainKey));
			message.HubTaskEntityDataId = messageXml.TryGetLong(nameof(Message.HubTaskEntityDataId));
			message.HubShadowTaskEntityDataDomainKey = messageXml.GetString(nameof(Message.HubShadowTaskEntityDataDomainKey));
			message.HubShadowTaskEntityDataId = messageXml.TryGetLong(nameof(Message.HubShadowTaskEntityDataId));

			// As with CopyToCommunications, these two flags stay null unless their attributes are
			// present.
			if (messageXml.Attribute(nameof(Message.DoNotProcessToParticipants)) != null)
			{
				message.DoNotProcessToParticipants = messageXml.GetBool(nameof(Message.DoNotProcessToParticipants));
			}
			if (messageXml.Attribute(nameof(Message.DoNotProcessCcAndBccParticipants)) != null)
			{
				message.DoNotProcessCcAndBccParticipants = messageXml.GetBool(nameof(Message.DoNotProcessCcAndBccParticipants));
			}

			return message;
		}

		/// <summary>
		/// Uses "Message" as the root element name; pass a name to the overload to nest the message
		/// under another element.
		/// </summary>
		public XElement CreateXml(Message message)
		{
			return this.CreateXml(message, "Message");
		}
		/// <summary>
		/// Writes child collections first, then scalar values, then optional values and
		/// pre-cultured children. A collection that is null or empty is left out, so reading the
		/// XML back leaves that property as the Message constructor set it. For example, an empty
		/// ToParticipants list produces no ToParticipants element.
		/// </summary>
		public XElement CreateXml(Message message, XName xmlName)
		{
			XElement messageXml = new XElement(xmlName);

			var messageParticipantLoader = new MessageParticipantLoader();


			// AssignedTo and each participant list are wrapped in a named element with one
			// Participant child per entry, which are the names CreateFromXml looks for.
			if ((message.AssignedTo != null) && (message.AssignedTo.Any()))
			{
				messageXml.Add(messageParticipantLoader.CreateListXml(message.AssignedTo, "AssignedTo", "Participant"));
			}

			if (message.FromParticipant != null)
			{
				messageXml.Add(messageParticipantLoader.CreateXml(message.FromParticipant, "FromParticipant"));
			}

			if ((message.ToParticipants != null) && (message.ToParticipants.Any()))
			{
				messageXml.Add(messageParticipantLoader.CreateListXml(message.ToParticipants, "ToParticipants", "Participant"));
			}

			if ((message.CcParticipants != null) && (message.CcParticipants.Any()))
			{
				messageXml.Add(messageParticipantLoader.CreateListXml(message.CcParticipants, "CcParticipants", "Participant"));
			}

			if ((message.BccParticipants != null) && (message.BccParticipants.Any()))
			{
				messageXml.Add(messageParticipantLoader.CreateListXml(message.BccParticipants, "BccParticipants", "Participant"));
			}

			if ((message.Attachments != null) && (message.Attachments.Any()))
			{
				var fileLoader = new FileItemLoader(null);
				messageXml.Add(fileLoader.CreateListXml(message.Attachments, "Attachments", "File"));
			}

			if ((message.AttachmentsInStorage != null) && (message.AttachmentsInStorage.Any()))
			{
				var storageFileLoader = new StorageFileLoader();
				messageXml.Add(storageFileLoader.CreateListXml(message.AttachmentsInStorage, "AttachmentsInStorage", "StorageFile"));
			}

			if ((message.Documents != null) && (message.Documents.Any()))
			{
				MessageDocumentLoader messageDocumentLoader = new MessageDocumentLoader();
				// The list element name is not given here; CreateFromXml expects it to be
				// "Documents".
				messageXml.Add(messageDocumentLoader.CreateListXml(message.Documents));
			}

			if ((message.EntityHistoryKeyList != null) && (message.EntityHistoryKeyList.Any()))
			{
				EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
				messageXml.Add(entityKeyLoader.CreateListXml(message.EntityHistoryKeyList, "EntityHistoryKeyList"));
			}

			// Values without a condition are written on every call; the flags and the e-mail texts
			// pass a third argument of false or null.
			messageXml.SetValue("Body", message.Body);
			messageXml.SetValue("Folder", message.Folder);
			messageXml.SetValue("Id", message.Id);
			messageXml.SetValue("AlnevanPersonMessageId", message.AlnevanPersonMessageId);
			messageXml.SetValue("PartitionName", message.PartitionName);
			messageXml.SetValue("ReadDateTime", message.ReadDateTime);
			messageXml.SetValue("CreatedDateTime", message.CreatedDateTime);
			messageXml.SetValue("ReceivedDateTime", message.ReceivedDateTime);
			messageXml.SetValue("SourceType", message.SourceType);
			messageXml.SetValue("Subject", message.Subject);
			messageXml.SetValue(nameof(Message.ForwardFromOutlookClient), message.ForwardFromOutlookClient, false);
			messageXml.SetValue("OutlookSender", message.OutlookSender);
			messageXml.SetValue("CultureCode", message.CultureCode);
			messageXml.SetValue("DisableSubjectTemplatization", message.DisableSubjectTemplatization, false);
			messageXml.SetValue("DisableStandardFooter", message.DisableStandardFooter, false);
			messageXml.SetValue("AlwaysSendMessageToEmail", message.AlwaysSendMessageToEmail, false);
			messageXml.SetValue("EmailBody", message.EmailBody, null);
			messageXml.SetValue("EmailSubject", message.EmailSubject, null);
			messageXml.SetValue("LinkedEntityKey", message.LinkedEntityKey);
			messageXml.SetValue("MessageId", message.MessageId);
			// OutboundEmailDisabled is written with the other flags, even though CreateFromXml
			// reads it first so it can go to the constructor.
			messageXml.SetValue(nameof(Message.OutboundEmailDisabled), message.OutboundEmailDisabled, false);
			messageXml.SetValue(nameof(Message.AdhocEmailDisabled), message.AdhocEmailDisabled, false);
			messageXml.SetValue(nameof(Message.ContextAppName), message.ContextAppName);
			messageXml.SetValue(nameof(Message.ContextDomainPartitionId), message.ContextDomainPartitionId);
			messageXml.SetValue(nameof(Message.ContextPartitionId), message.ContextPartitionId);
			messageXml.SetValue(nameof(Message.EnforceRestrictedDomains), message.EnforceRestrictedDomains, false);
			messageXml.SetValue(nameof(Message.MessageType), message.MessageType);
			messageXml.SetValue(nameof(Message.Inbox), message.Inbox);

			// These nullable IDs are passed as they are; CreateFromXml reads them back with
			// TryGetLong.
			messageXml.SetValue(nameof(Message.CopyToCommunicationsDomainId), message.CopyToCommunicationsDomainId);
			messageXml.SetValue(nameof(Message.CopyToCommunicationsPartitionId), message.CopyToCommunicationsPartitionId);

			messageXml.SetValue(nameof(Message.EntityDataDomainKey), message.EntityDataDomainKey);
			messageXml.SetValue(nameof(Message.EntityDataEntityDef), message.EntityDataEntityDef);
			messageXml.SetValue(nameof(Message.EntityDataHubPath), message.EntityDataHubPath);
			messageXml.SetValue(nameof(Message.EntityDataId), message.EntityDataId);
			messageXml.SetValue(nameof(Message.EntityDataPartitionId), message.EntityDataPartitionId);
			messageXml.SetValue(nameof(Message.HubTaskEntityDataDomainKey), message.HubTaskEntityDataDomainKey);
			messageXml.SetValue(nameof(Message.HubTaskEntityDataId), message.HubTaskEntityDataId);
			messageXml.SetValue(nameof(Message.HubShadowTaskEntityDataDomainKey), message.HubShadowTaskEntityDataDomainKey);
			messageXml.SetValue(nameof(Message.HubShadowTaskEntityDataId), message.HubShadowTaskEntityDataId);

			// Written only when set, so the attribute check in CreateFromXml can tell an unset
			// value from false.
			if (message.CopyToCommunications.HasValue)
			{
				messageXml.SetValue(nameof(Message.CopyToCommunications), message.CopyToCommunications);
			}

			// An empty warning is skipped just like null, so an empty string is never written out.
			if (!string.IsNullOrEmpty(message.AccessLevelWarning))
			{
				messageXml.SetValue(nameof(Message.AccessLevelWarning), message.AccessLevelWarning);
			}

			// Written only when present, matching the nullable TryGetInt read.
			if (message.AccessLevelValue != null)
			{
				messageXml.SetValue(nameof(Message.AccessLevelValue), message.AccessLevelValue.Value);
			}

			// Each pre-cultured text becomes a child element with the name getPreCultured expects;
			// a null text is left out and reads back as null.
			if (message.PreCulturedBody != null)
			{
				XElement preCulturedXml = message.PreCulturedBody.ToXml("PreCulturedBody");
				messageXml.Add(preCulturedXml);
			}

			if (message.PreCulturedSubject != null)
			{
				XElement preCulturedXml = message.PreCulturedSubject.ToXml("PreCulturedSubject");
				messageXml.Add(preCulturedXml);
			}

			if (message.PreCulturedEmailBody != null)
			{
				XElement preCulturedXml = message.PreCulturedEmailBody.ToXml("PreCulturedEmailBody");
				messageXml.Add(preCulturedXml);
			}

			if (message.PreCulturedEmailSubject != null)
			{
				XElement preCulturedXml = message.PreCulturedEmailSubject.ToXml("PreCulturedEmailSubject");
				messageXml.Add(preCulturedXml);
			}

			// Same HasValue pattern as CopyToCommunications, so these flags stay null after a
			// round trip when they were not set.
			if (message.DoNotProcessToParticipants.HasValue)
			{
				messageXml.SetValue(nameof(Message.DoNotProcessToParticipants), message.DoNotProcessToParticipants);
			}
			if (message.DoNotProcessCcAndBccParticipants.HasValue)
			{
				messageXml.SetValue(nameof(Message.DoNotProcessCcAndBccParticipants), message.DoNotProcessCcAndBccParticipants);
			}

			return messageXml;
		}
		/// <summary>
		/// Returns null when the named child is missing; otherwise passes the element to
		/// PreCulturedContent.CreateFromXml to parse.
		/// </summary>
		private PreCulturedContent getPreCultured(XElement messageXml, string xmlName)
		{
			var el = messageXml.Element(xmlName);
			if (el == null)
			{
				return null;
			}

			return PreCulturedContent.CreateFromXml(el);
		}
	}
}
