/*
 * Share states numbered 0 to 3; Pending is 0, so an unset status reads as Pending.
 */
namespace alnevan.galnelio.share
{
    public enum ShareStatus
    {
        Pending = 0,
        Active = 1,
        Declined = 2,
        Terminated = 3,
    }
}
