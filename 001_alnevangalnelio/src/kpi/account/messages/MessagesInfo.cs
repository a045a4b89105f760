/*
 * Models message summary data as typed accessors over a property collection. MessagesInfo carries
 * an unread count, two markers and a list of recent messages, each held as a MessageInfo.
 * MessageInfo converts to and from MessageInfoMessageData, a plain object whose fields are not
 * nullable. The recent-message list lives in a child collection named RecentMessages, which is
 * created on the first add or rebound in onPropertiesSet when that child is already present.
 */
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;


namespace alnevan.galnelio.kpi.account.messages
{
    public class MessagesInfo : Propertied
    {
        /// <summary>
        /// The getter passes an explicit null default, so a missing count reads as null rather than
        /// a number.
        /// </summary>
        public Int64? UnreadMessageCount() { return Properties.LongOrDefault("UnreadMessageCount", null); }
        public MessagesInfo UnreadMessageCount(Int64? unreadMessageCount) { Properties.Long("UnreadMessageCount", unreadMessageCount); return this; }

        /// <summary>
        /// The marker getters return nullable values, but the setters take non-nullable longs, so a
        /// marker cannot be cleared to null through them.
        /// </summary>
        public Int64? Marker() { return Properties.LongOrDefault("Marker"); }
        public MessagesInfo Marker(Int64 marker) { Properties.Long("Marker", marker); return this; }

        public Int64? StaticMarker(){ return Properties.LongOrDefault("StaticMarker"); }
        public MessagesInfo StaticMarker(Int64 staticMarker) { Properties.Long("StaticMarker", staticMarker); return this; }

        /// <summary>
        /// Stays null until a message is added or onPropertiesSet finds an existing RecentMessages
        /// child; RecentMessages() hides this by returning an empty sequence.
        /// </summary>
        private MessageInfoCollection _recentMessages;
        public IEnumerable<MessageInfo> RecentMessages() { return _recentMessages ?? Enumerable.Empty<MessageInfo>(); }
        public MessagesInfo RecentMessage(MessageInfo message) { 
            // The child collection is requested from Properties only on the first add, and later
            // adds reuse the same wrapper.
            if(_recentMessages == null) 
                _recentMessages = new MessageInfoCollection(Properties.New("RecentMessages"));
            _recentMessages.Add(message);
            return this;
        }

        public MessagesInfo() : base("MessagesInfo"){}
        public MessagesInfo(PropertyCollection properties) : base(properties) {}

        protected override void onPropertiesSet()
        {
            // Base handling runs first, then the field is rebound to an existing RecentMessages
            // child; without this, an instance built from existing properties would report no
            // recent messages.
            base.onPropertiesSet();

            var recentMessagesProperties = Properties.Properties("RecentMessages");
            if(recentMessagesProperties != null)
                _recentMessages = new MessageInfoCollection(recentMessagesProperties);
        }
    }

    public class MessageInfo : Propertied
    {
        public Int64? Id() { return Properties.LongOrDefault("Id", null); }
        public MessageInfo Id(Int64? id) { Properties.Long("Id", id); return this; }

        public String From() { return Properties.String("From"); }
        public MessageInfo From(String from) { Properties.String("From", from); return this; }

        public String Subject() { return Properties.String("Subject"); }
        public MessageInfo Subject(String subject) { Properties.String("Subject", subject); return this; }

        public String Body() { return Properties.String("Body"); }
        public MessageInfo Body(String body) { Properties.String("Body", body); return this; }

        public DateTime? Received() { return Properties.DateTimeOrDefault("Received", null); }
        public MessageInfo Received(DateTime? received) { Properties.DateTime("Received", received); return this; }

        /// <summary>
        /// A missing flag reads as false, so an absent value and an explicit false look the same to
        /// callers.
        /// </summary>
        public Boolean HasAttachments() { return Properties.BoolOrDefault("HasAttachments") ?? false; }
        public MessageInfo HasAttachments(Boolean hasAttachments) { Properties.Bool("HasAttachments", hasAttachments); return this; }

        public MessageInfo() : base("MessageInfo"){}
        public MessageInfo(PropertyCollection properties) : base(properties) {}

        /// <summary>
        /// Chains to the parameterless constructor so the setters write into a new collection, then
        /// copies each field; because the data object has non-nullable fields, Id and Received
        /// always receive a value.
        /// </summary>
        public MessageInfo(MessageInfoMessageData messageData): this()
        {
            Id(messageData.Id);
            From(messageData.From);
            Body(messageData.Body);
            Subject(messageData.Subject);
            Received(messageData.Received);
            HasAttachments(messageData.HasAttachments);
        }

        public MessageInfoMessageData ToMessageData()
        {
            // Nulls become defaults on the way out: a missing Id becomes 0 and a missing Received
            // becomes default(DateTime), so an empty MessageInfo converts to Id 0 rather than
            // null.
            return new MessageInfoMessageData()
            {
                Id = Id() ?? 0,
                From = From(),
                Subject = Subject(),
                Body = Body(),
                Received = Received().GetValueOrDefault(),
                HasAttachments = HasAttachments()
            };
        }

        public static MessageInfo Create(PropertyCollection properties)
        {
            return new MessageInfo(properties);
        }
    }

    /// <summary>
    /// Pairs the collection with MessageInfo.Create so each child is wrapped as a MessageInfo; one
    /// constructor takes a name, the other wraps an existing collection.
    /// </summary>
    public class MessageInfoCollection: PropertiedCollection<MessageInfo>
    {
        public MessageInfoCollection(String name) :
            base(name, MessageInfo.Create)
        { }

        public MessageInfoCollection(PropertyCollection properties) :
            base(properties, MessageInfo.Create)
        { }
    }

    /// <summary>
    /// Transfer shape used by the MessageInfo constructor and by ToMessageData.
    /// </summary>
    public class MessageInfoMessageData
    {
        public long Id { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public DateTime Received { get; set; }
        public string Body { get; set; }
        public bool HasAttachments { get; set; }
    }
}
