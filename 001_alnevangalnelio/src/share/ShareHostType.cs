/*
 * Host kinds numbered 0 to 3, matching ShareParticipantType member for member.
 */
namespace alnevan.galnelio.share
{
    public enum ShareHostType
    {
        Default = 0,
        Contact = 1,
        Domain = 2,
        Group = 3
    }
}
