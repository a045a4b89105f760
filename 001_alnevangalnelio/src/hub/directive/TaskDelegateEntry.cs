/*
 * Task delegation directive entry recording the host task by entity id and domain key, plus who
 * delegated it and to whom, all under literal property keys. Built empty, it has type name
 * "TaskDelegateEntry".
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class TaskDelegateEntry : EntryOf<TaskDelegateEntry>
    {
        /// <summary>
        /// Returns 0 when no host task id is stored.
        /// </summary>
        public long HostTaskEntityId() => Properties.LongOrDefault("HostTaskEntityId") ?? 0;
        public TaskDelegateEntry HostTaskEntityId(long hostTaskEntityId)
        {
            Properties.Long("HostTaskEntityId", hostTaskEntityId);
            return this;
        }

        public string HostTaskDomainKey() => Properties.String("HostTaskDomainKey");
        /// <summary>
        /// The parameter has the same name as the method, HostTaskDomainKey; inside the body that
        /// name refers to the string value.
        /// </summary>
        public TaskDelegateEntry HostTaskDomainKey(string HostTaskDomainKey)
        {
            Properties.String("HostTaskDomainKey", HostTaskDomainKey);
            return this;
        }

        public string DelegatedBy() => Properties.String("DelegatedBy");
        public TaskDelegateEntry DelegatedBy(string delegatedBy)
        {
            Properties.String("DelegatedBy", delegatedBy);
            return this;
        }

        public string DelegatedTo() => Properties.String("DelegatedTo");
        public TaskDelegateEntry DelegatedTo(string delegatedTo)
        {
            Properties.String("DelegatedTo", delegatedTo);
            return this;
        }

        public TaskDelegateEntry() : base("TaskDelegateEntry") { }
        public TaskDelegateEntry(PropertyCollection properties) : base(properties) { }
    }
}
