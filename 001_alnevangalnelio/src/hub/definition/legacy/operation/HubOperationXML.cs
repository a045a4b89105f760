/*
 * XML names built with nameof; TaskOperation appears with the same text in LegacyTaskOperationXml.
 */
namespace alnevan.galnelio.hub.definition.legacy.operation;

public static class HubOperationXML
{
    public const string Name = nameof(Name);

    public const string TaskOperation = nameof(TaskOperation);

    public const string Operation = nameof(Operation);

    public const string Operations = nameof(Operations);
}
