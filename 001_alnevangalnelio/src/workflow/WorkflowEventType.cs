namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// When a workflow step event fires.
    /// </summary>
    public enum WorkflowEventType
    {
        /// <summary>
        /// The item enters the step.
        /// </summary>
        OnEnter,
        /// <summary>
        /// The item leaves the step.
        /// </summary>
        OnExit
    }
}
