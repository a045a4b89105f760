/*
 * Attribute names for an activity notification: the begin date type and attribute, the activity
 * entity id, and domain keys for the activity entity and the participant.
 */
namespace alnevan.galnelio.Workflow.activity;
#pragma warning disable CA1707 // Identifiers should not contain underscores

public static class ActivityNotificationEntityAttribute
{

    public const string BeginDateType = "BeginDateType";
    public const string BeginDateAttribute = "BeginDateAttribute";
    public const string ActivityEntityId = "ActivityEntityId";
    public const string ActivityEntityDomainKey = "ActivityEntityDomainKey";
    public const string ParticipantDomainKey = "ParticipantDomainKey";

}
