namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// How the participants of a workflow task are chosen.
    /// </summary>
    public enum WorkflowParticipantMode
    {
        Default
    }
}
