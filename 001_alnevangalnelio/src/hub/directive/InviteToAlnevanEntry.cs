/*
 * Describes an invite directive entry carrying one contact id; a missing id reads as 0, and the
 * setter returns the entry for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class InviteToAlnevanEntry : EntryOf<InviteToAlnevanEntry>
    {
        public static class Names
        {
            public const string InviteToAlnevan = "InviteToAlnevan";
            public const string ContactId = "ContactId";
        }

        public long ContactId()
        {
            return Properties.LongOrDefault(Names.ContactId, 0L).Value;
        }

        public InviteToAlnevanEntry ContactId(long contactId)
        {
            Properties.Long(Names.ContactId, contactId);
            return this;
        }

        /// <summary>
        /// Names the collection "InviteToAlnevan", which EntryCollection maps back to this class.
        /// </summary>
        public InviteToAlnevanEntry() : base(Names.InviteToAlnevan)
        {
        }

        public InviteToAlnevanEntry(PropertyCollection properties) : base(properties)
        {
        }
    }
}
