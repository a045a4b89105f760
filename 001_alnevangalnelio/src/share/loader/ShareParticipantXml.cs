/*
 * XML names for share participants: Participant and Participants, the type, the contact, the
 * community contact id, and the domain key.
 */
namespace alnevan.galnelio.share.loader
{
    public static class ShareParticipantXml
    {
        public const string Participant = "Participant";
        public const string Participants = "Participants";
        public const string Type = "Type";
        public const string Contact = "Contact";
        public const string CommunityContactId = "CommunityContactId";
        public const string DomainKey = "DomainKey";
    }
}
