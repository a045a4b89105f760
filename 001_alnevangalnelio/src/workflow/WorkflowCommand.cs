using System;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Commands of the Workflow feature sent by WorkflowController.
    /// </summary>
    [Serializable]
    public enum WorkflowCommand
    {
        ExecuteAction,
        GetWorkflowInstanceDetail
    }
}
