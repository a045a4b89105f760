namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// How a workflow auto action runs; read from the Mode attribute.
    /// </summary>
    public enum WorkflowAutoActionMode
    {
        Default
    }
}
