/*
 * Two session kinds; Default is 0, so it is the unset value.
 */
namespace alnevan.galnelio.session
{
    public enum SessionType
    {
        Default,
        UnassociatedUser,
    }
}
