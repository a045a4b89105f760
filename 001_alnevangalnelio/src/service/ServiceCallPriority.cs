/*
 * Two call priorities; Default is 0, so an unset value means Default.
 */
namespace alnevan.galnelio.service
{
    public enum ServiceCallPriority
    {
        Default,
        Low
    }
}
