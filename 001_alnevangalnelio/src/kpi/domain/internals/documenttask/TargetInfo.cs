namespace alnevan.galnelio.kpi.domain.internals.documenttask
{
    /// <summary>
    /// Describes the task a comment was linked to.
    /// </summary>
    public class TargetInfo
    {
        // The domain key of the task that we have linked the comment to
        public string TargetDomainKey { get; set; }

        // The id of the task that we have linked the comment to
        public long TargetEntityId { get; set; }

        // The short label of the task that we have linked the comment to
        public string TargetEntityShortLabel { get; set; }

        public string TargetProjectName { get; set; }

    }
}
