namespace alnevan.galnelio.kpi.domain.internals.documenttask
{
    /// <summary>
    /// Request body for the check, link and unlink document task calls.
    /// </summary>
    public class DocumentTaskLink
    {
        // This is given so that the server knows which partition the task to be linked is in.
        public string AppName { get; set; }

        // This is whatever name of the document task that we are performing.
        public string DocumentTaskName { get; set; }

        // This is the domain key of the object we are replying to. As the focus is on passing back to where the 
        // domain context originated.
        public string SourceDomainKey { get; set; }

        // This is the partition id of the thread/comment so that we can determine how to route back to the source
        public long SourcePartitionId { get; set; }

        // This is the entity id of the thread/comment so that we can determine how to route back to the source
        public long SourceEntityId { get; set; }

        /// <summary>
        /// No meaning of AutoLink or AutoLinkFrom can be read from this code.
        /// </summary>
        public bool AutoLink { get; set; }

        public string AutoLinkFrom { get; set; }
    }
}
