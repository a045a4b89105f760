/*
 * Typed collection of message definitions backed by a property collection. createMessage wraps
 * each nested entry in a Message. The parameterless constructor starts a new collection named
 * Messages.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class MessageCollection : PropertiedCollection<Message>
    {

        private new static class Names
        {
            public const string Messages = "Messages";
        }

        public MessageCollection() : base(Names.Messages, createMessage)
        {
        }

        public MessageCollection(PropertyCollection properties) : base(properties, createMessage)
        {
        }

        private static Message createMessage(PropertyCollection properties)
        {
            return new Message(properties);
        }
    }
}
