/*
 * Two threading modes; Asynchronous is 0, so it is the default value.
 */
namespace alnevan.galnelio.service
{
    public enum ThreadingType
    {
        Asynchronous, 
        Synchronous
    }
}
