/*
 * Adds delegated-by and delegated-to names to a host task identifier.
 */
namespace alnevan.galnelio.task
{
    public class DelegatedTaskInfo : HostTaskIdentifier
    {
        public string DelegatedBy { get; set; }
        public string DelegatedTo { get; set; }
    }
}
