/*
 * Message directive entry holding only a name under "Name", created empty or over an existing
 * property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class MessageEntry : EntryOf<MessageEntry>
    {
        private static class Names
        {
            /// <summary>
            /// The constant is named StoreEntry but holds "MessageEntry", the type name the
            /// parameterless constructor passes on.
            /// </summary>
            public const string StoreEntry = "MessageEntry";
            public const string Name = "Name";
        }

        public string Name() => Properties.String(Names.Name);
        public MessageEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public MessageEntry() : base(Names.StoreEntry) { }
        public MessageEntry(PropertyCollection properties) : base(properties) { }
    }
}
