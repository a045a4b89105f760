namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// The kind of a workflow definition; read from its Kind attribute.
    /// </summary>
    public enum WorkflowKind
    {
        Default
    }
}
