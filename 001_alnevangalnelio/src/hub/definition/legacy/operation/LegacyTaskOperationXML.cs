/*
 * Holds legacy task operation name strings; each is produced by nameof, so its value equals its
 * own identifier.
 */
namespace alnevan.galnelio.hub.definition.legacy.operation;

public static class LegacyTaskOperationXml
{
    public const string NotifyParticipants = nameof(NotifyParticipants);

    /// <summary>
    /// Name, Actor, Commands and TaskOperation share their text with constants in HubXML and
    /// HubOperationXML.
    /// </summary>
    public const string Name = nameof(Name);

    public const string Actor = nameof(Actor);

    public const string Subject = nameof(Subject);

    /// <summary>
    /// WorkflowForm is a prefix of WorkflowFormData and a suffix of OnCloseWorkflowForm, so only
    /// whole-string comparison separates the three.
    /// </summary>
    public const string WorkflowForm = nameof(WorkflowForm);

    public const string WorkflowFormData = nameof(WorkflowFormData);

    public const string EntityTransformName = nameof(EntityTransformName);

    public const string UpdateTaskSettings = nameof(UpdateTaskSettings);

    public const string OnCloseWorkflowForm = nameof(OnCloseWorkflowForm);

    public const string AddNavigateLinkToNotification = nameof(AddNavigateLinkToNotification);

    public const string StepName = nameof(StepName);

    public const string TaskName = nameof(TaskName);

    /// <summary>
    /// Notifications and Notification differ by a final s, so prefix matching on Notification would
    /// also catch the plural.
    /// </summary>
    public const string Notifications = nameof(Notifications);

    public const string Notification = nameof(Notification);

    public const string AutoActions = nameof(AutoActions);

    public const string Commands = nameof(Commands);

    public const string TaskOperation = nameof(TaskOperation);

    public const string PlatformScript = nameof(PlatformScript);

    public const string UpdateIfExists = nameof(UpdateIfExists);

    public const string UniqueParticipants = nameof(UniqueParticipants);

    public const string OverrideParticipantMode = nameof(OverrideParticipantMode);

    /// <summary>
    /// OverrideParticipantMode ends with ParticipantMode, so a suffix test cannot tell the two
    /// apart.
    /// </summary>
    public const string ParticipantMode = nameof(ParticipantMode);

    public const string ReassignDisabled = nameof(ReassignDisabled);
}
