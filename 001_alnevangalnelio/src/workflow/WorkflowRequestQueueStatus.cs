namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Status of a workflow request queue entry, as the service reports it.
    /// </summary>
    public enum WorkflowRequestQueueStatus
    {
        Unknown
    }
}
