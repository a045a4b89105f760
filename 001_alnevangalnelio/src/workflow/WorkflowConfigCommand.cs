using System;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Commands of the workflow configuration feature sent by WorkflowConfigurationController.
    /// </summary>
    [Serializable]
    public enum WorkflowConfigCommand
    {
        GetWorkflowConfig,
        GetExistingWorkflowsForApp,
        SaveWorkflowConfig,
        RemoveWorkflowConfig
    }
}
