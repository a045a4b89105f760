/*
 * Participant kinds numbered 0 to 3, matching ShareHostType member for member.
 */
namespace alnevan.galnelio.share
{
    public enum ShareParticipantType
    {
        Default = 0,
        Contact = 1,
        Domain = 2,
        Group = 3
    }
}
