namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// The action an activity performs; each has its own settings class.
    /// </summary>
    public enum ActivityType
    {
        CreateTask,
        UpdateTask,
        CloseTask,
        ExecuteScript,
        InvokeMethod,
        EntityTransform,
        StepTransition,
        SendForSignature,
        CancelSignatureRequest,
        CreateActivityNotification,
        WebNotificationActivity,
        Map
    }
}
