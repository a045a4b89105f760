/*
 * Message event directive entry storing a name, message content, event info text, a domain key and
 * an optional partition id under fixed keys. Each setter returns the entry, so calls can be
 * chained. The second constructor rewraps a stored collection instead of starting empty.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class MessageEventEntry : EntryOf<MessageEventEntry>
    {
        private static class Names
        {
            public const string MessageEvent = "MessageEvent";
            public const string MessageContent = "MessageContent";
            public const string Name = "Name";
            public const string EventInfo = "EventInfo";
        }

        public string Name() => Properties.String(Names.Name);
        public MessageEventEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string MessageContent() => Properties.String(Names.MessageContent);
        public MessageEventEntry MessageContent(string content)
        {
            Properties.String(Names.MessageContent, content);
            return this;
        }

        public string EventInfo() => Properties.String(Names.EventInfo);
        public MessageEventEntry EventInfo(string eventInfo)
        {
            Properties.String(Names.EventInfo, eventInfo);
            return this;
        }

        public string DomainKey() => Properties.String("DomainKey");
        public MessageEventEntry DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        /// <summary>
        /// Returns null rather than 0 when no partition id is stored, so callers can tell an absent
        /// id from partition 0.
        /// </summary>
        public long? PartitionId() => Properties.LongOrDefault("PartitionId");
        public MessageEventEntry PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        /// <summary>
        /// Uses the literal "MessageEvent", the same text as Names.MessageEvent.
        /// </summary>
        public MessageEventEntry() : base("MessageEvent") { }
        public MessageEventEntry(PropertyCollection properties) : base(properties) { }
    }
}
