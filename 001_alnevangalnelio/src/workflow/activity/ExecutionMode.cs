namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// How an activity is executed; read from its Mode attribute.
    /// </summary>
    public enum ExecutionMode
    {
        Default
    }
}
