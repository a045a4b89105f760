/*
 * Locates a host task by its domain key and entity id.
 */
namespace alnevan.galnelio.task
{
    public class HostTaskIdentifier
    {
        public string HostTaskDomainKey { get; set; }
        public long HostTaskEntityId { get; set; }
    }
}
