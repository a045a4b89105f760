/*
 * Adds the message fields of a notification scheduled item on top of ScheduledItemLoader. Each
 * hook calls the base hook first, then handles subject, body, host app, three tri-state include
 * flags, the sender and the participant list. Sender and participants go through
 * MessageParticipantLoader and are read back only when their elements exist. So when the write
 * side omits an absent sender or an empty participant list, reading leaves those properties
 * untouched.
 */
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.scheduling.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.scheduling.notification.loader
{
    /// <summary>
    /// Abstract and generic over NotificationMessageScheduledItem so concrete loaders can pass
    /// their own XML names.
    /// </summary>
    public abstract class NotificationMessageScheduledItemLoader<T> : ScheduledItemLoader<T> where T : NotificationMessageScheduledItem, new()
    {
        public NotificationMessageScheduledItemLoader(string singularXmlName,
                                                      string pluralXmlName)
            : base(singularXmlName, pluralXmlName)
        {
        }

        protected override void createFromXml(XElement notificationMessageScheduledItemXml,
                                              T notificationMessageScheduledItem)
        {
            // The base call comes first so the shared scheduling fields are filled before the
            // message fields.
            base.createFromXml(notificationMessageScheduledItemXml, notificationMessageScheduledItem);

            notificationMessageScheduledItem.Subject = notificationMessageScheduledItemXml.GetString("Subject");
            notificationMessageScheduledItem.Body = notificationMessageScheduledItemXml.GetString("Body");

            // If GetString gave a null or empty body but a Body element exists, its text content
            // is used instead, so a body stored as element text is still read.
            XElement bodyElement = notificationMessageScheduledItemXml.Element("Body");
            if (bodyElement != null && string.IsNullOrEmpty(notificationMessageScheduledItem.Body))
            {
                notificationMessageScheduledItem.Body = bodyElement.Value;
            }

            notificationMessageScheduledItem.HostApp = notificationMessageScheduledItemXml.GetString("HostApp");
            
            // BooleanType.Default is the fallback passed to EnumHelper, keeping a third state
            // beside true and false.
            notificationMessageScheduledItem.IncludeStandardHeader = EnumHelper<BooleanType>.Parse(notificationMessageScheduledItemXml.GetString("IncludeStandardHeader"), BooleanType.Default);
            notificationMessageScheduledItem.IncludeStandardFooter = EnumHelper<BooleanType>.Parse(notificationMessageScheduledItemXml.GetString("IncludeStandardFooter"), BooleanType.Default);
            // The XML name IncludeDocumentAttachments maps to the IncludeAttachments property;
            // createXml writes under the same name.
            notificationMessageScheduledItem.IncludeAttachments = EnumHelper<BooleanType>.Parse(notificationMessageScheduledItemXml.GetString("IncludeDocumentAttachments"), BooleanType.Default);

            XElement fromElement = notificationMessageScheduledItemXml.Element("From");
            if (fromElement != null)
            {
                notificationMessageScheduledItem.From = new MessageParticipantLoader().CreateFromXml(fromElement);
            }

            XElement participantsElement = notificationMessageScheduledItemXml.Element("Participants");
            if (participantsElement != null)
            {
                // ToList materializes the parsed participants into a list held by the item.
                notificationMessageScheduledItem.Participants = new MessageParticipantLoader().CreateListFromXml(participantsElement).ToList();
            }
        }

        /// <summary>
        /// Mirrors createFromXml; the flags are written as enum names so EnumHelper can parse them
        /// back.
        /// </summary>
        protected override void createXml(T notificationMessageScheduledItem,
                                          XElement notificationMessageScheduledItemXml)
        {
            base.createXml(notificationMessageScheduledItem, notificationMessageScheduledItemXml);

            notificationMessageScheduledItemXml.SetValue("Subject", notificationMessageScheduledItem.Subject);
            notificationMessageScheduledItemXml.SetValue("Body", notificationMessageScheduledItem.Body);

            notificationMessageScheduledItemXml.SetValue("HostApp", notificationMessageScheduledItem.HostApp);

            notificationMessageScheduledItemXml.SetValue("IncludeStandardHeader", notificationMessageScheduledItem.IncludeStandardHeader.ToString());
            notificationMessageScheduledItemXml.SetValue("IncludeStandardFooter", notificationMessageScheduledItem.IncludeStandardFooter.ToString());
            notificationMessageScheduledItemXml.SetValue("IncludeDocumentAttachments", notificationMessageScheduledItem.IncludeAttachments.ToString());

            if (notificationMessageScheduledItem.From != null)
            {
                notificationMessageScheduledItemXml.Add(new MessageParticipantLoader().CreateXml(notificationMessageScheduledItem.From));
            }

            // Participants are written only when the list is non-empty, so an empty list and null
            // both produce no Participants element.
            if (notificationMessageScheduledItem.Participants != null && notificationMessageScheduledItem.Participants.Any())
            {
                notificationMessageScheduledItemXml.Add(new MessageParticipantLoader().CreateListXml(notificationMessageScheduledItem.Participants));
            }
        }
    }
}
