/*
 * Holds one message for data-contract serialization: the sender, to, cc, bcc and assigned
 * participants, attachments, documents, body, subject and folder, plus identifying and timing
 * fields. The constructor makes every list non-null and empty. Strings and FromParticipant start
 * as null, the dates as DateTime.MinValue, and Id as zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using alnevan.galnelio.file;
using alnevan.galnelio.utility;
using alnevan.galnelio.messaging;

namespace alnevan.galnelio.communications
{
    /// <summary>
    /// CommunicationsLoader's XML covers only FromParticipant, the to, cc and bcc lists,
    /// Attachments, Body, Folder, Id, PartitionName, ReceivedDateTime and Subject. All other
    /// members keep their existing values when an object is read from XML.
    /// </summary>
    [DataContract]
    public class Communications
    {
        public Communications()
        {
            AssignedTo = new List<MessageParticipant>();
            Attachments = new List<FileItem>();
            BccParticipants = new List<MessageParticipant>();
            CcParticipants = new List<MessageParticipant>();
            Documents = new List<MessageDocument>();
            ToParticipants = new List<MessageParticipant>();
        }

        [DataMember]
        public List<MessageParticipant> AssignedTo { get; set; }

        [DataMember]
        public List<FileItem> Attachments { get; set; }

        [DataMember]
        public List<MessageParticipant> BccParticipants { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public List<MessageParticipant> CcParticipants { get; set; }

        [DataMember]
        public List<MessageDocument> Documents { get; set; }

        [DataMember]
        public string Folder { get; set; }

        [DataMember]
        public MessageParticipant FromParticipant { get; set; }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string PartitionName { get; set; }

        [DataMember]
        public DateTime ReadDateTime { get; set; }

        [DataMember]
        public DateTime ReceivedDateTime { get; set; }

        [DataMember]
        public string SourceType { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public List<MessageParticipant> ToParticipants { get; set; }

        [DataMember]
        public bool ForwardFromOutlookClient { get; set; }

        [DataMember]
        public string OutlookSender { get; set; }
    }
}
