/*
 * Three save queue modes; Default is 0, so it is the value of an unset QueueMode.
 */
namespace alnevan.galnelio.service.save
{
    public enum QueueMode
    {
        Default,
        Inline,
        Deferred,
    }
}
