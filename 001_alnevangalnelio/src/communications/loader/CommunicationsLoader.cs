/*
 * Maps Communications to and from XML for LoaderBase. Participants are handled by
 * MessageParticipantLoader and attachments by FileItemLoader, while scalar fields go through the
 * GetX and SetValue helpers. The element names must match on both sides: FromParticipant,
 * ToParticipants, CcParticipants and BccParticipants with Participant children, and Attachments
 * with File children. Empty lists are never written, and a missing element leaves the target's
 * list as it was. An empty list therefore reads back as whatever list the object already held.
 */
using System.Linq;
using System.Text;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.communications.loader
{
    public class CommunicationsLoader : LoaderBase<Communications>
    {
        public CommunicationsLoader() : base("Communications", "Communicationss")
        {
        }

        protected override void createFromXml(XElement communicationsXml, Communications communications)
        {
            // One participant loader serves the sender and all three recipient lists.
            var participantLoader = new MessageParticipantLoader();

            var fromParticipantXml = communicationsXml.Element("FromParticipant");
            // Without a FromParticipant element the existing sender, possibly null, is kept.
            if (fromParticipantXml != null)
            {
                communications.FromParticipant = participantLoader.CreateFromXml(fromParticipantXml);
            }

            // When the element is present, the whole list is replaced with the parsed participants
            // rather than appended to.
            var toParticipantListXml = communicationsXml.Element("ToParticipants");
            if (toParticipantListXml != null)
            {
                communications.ToParticipants =
                    participantLoader.CreateListFromXml(toParticipantListXml, "Participant").ToList();
            }

            var ccParticipantListXml = communicationsXml.Element("CcParticipants");
            if (ccParticipantListXml != null)
            {
                communications.CcParticipants =
                    participantLoader.CreateListFromXml(ccParticipantListXml, "Participant").ToList();
            }

            var bccParticipantListXml = communicationsXml.Element("BccParticipants");
            if (bccParticipantListXml != null)
            {
                communications.BccParticipants =
                    participantLoader.CreateListFromXml(bccParticipantListXml, "Participant").ToList();
            }

            var attachments = communicationsXml.Element("Attachments");
            if (attachments != null)
            {
                // File items are read from File children of the Attachments element, matching the
                // names createXml uses.
                FileItemLoader fileLoader = new FileItemLoader(null);
                communications.Attachments = fileLoader.CreateListFromXml(attachments, "File").ToList();
            }

            // Scalars are read last and unconditionally. AssignedTo, Documents, ReadDateTime,
            // SourceType and the Outlook fields are not read here.
            communications.Body = communicationsXml.GetString("Body");
            communications.Folder = communicationsXml.GetString("Folder");
            communications.Id = communicationsXml.GetLong("Id");
            communications.PartitionName = communicationsXml.GetString("PartitionName");
            communications.ReceivedDateTime = communicationsXml.GetDateTime("ReceivedDateTime");
            communications.Subject = communicationsXml.GetString("Subject");
        }

        protected override void createXml(Communications communications, XElement communicationsXml)
        {
            var participantLoader = new MessageParticipantLoader();

            // The sender is written under the same element name that createFromXml looks for, and
            // only when set.
            if (communications.FromParticipant != null)
            {
                communicationsXml.Add(participantLoader.CreateXml(communications.FromParticipant, "FromParticipant"));
            }

            // Null and empty lists are both skipped, so neither produces an empty wrapper element.
            if (communications.ToParticipants != null && communications.ToParticipants.Any())
            {
                communicationsXml.Add(participantLoader.CreateListXml(communications.ToParticipants, "ToParticipants",
                    "Participant"));
            }

            if (communications.CcParticipants != null && communications.CcParticipants.Any())
            {
                communicationsXml.Add(participantLoader.CreateListXml(communications.CcParticipants, "CcParticipants",
                    "Participant"));
            }

            if (communications.BccParticipants != null && communications.BccParticipants.Any())
            {
                communicationsXml.Add(participantLoader.CreateListXml(communications.BccParticipants, "BccParticipants",
                    "Participant"));
            }

            // Attachments follow the same rule and are written as File children under Attachments.
            if (communications.Attachments != null && communications.Attachments.Any())
            {
                FileItemLoader fileLoader = new FileItemLoader(null);
                communicationsXml.Add(fileLoader.CreateListXml(communications.Attachments, "Attachments", "File"));
            }

            // Scalars are written unconditionally, mirroring the unconditional reads in
            // createFromXml.
            communicationsXml.SetValue("Body", communications.Body);
            communicationsXml.SetValue("Folder", communications.Folder);
            communicationsXml.SetValue("Id", communications.Id);
            communicationsXml.SetValue("PartitionName", communications.PartitionName);
            communicationsXml.SetValue("ReceivedDateTime", communications.ReceivedDateTime);
            communicationsXml.SetValue("Subject", communications.Subject);
        }
    }
}
