namespace alnevan.galnelio.task
{
    public class TaskViewRequest
    {
        public long AlnevanPersonTaskId { get; set; }
        public string DelegatedHostTaskDomainKey { get; set; }
        /// <summary>
        /// Nullable, unlike AlnevanPersonTaskId, which reads zero when unset.
        /// </summary>
        public long? DelegatedHostTaskEntityId { get; set; }
        public string DelegatedBy { get; set; }
        public string DelegatedTo { get; set; }
    }
}
