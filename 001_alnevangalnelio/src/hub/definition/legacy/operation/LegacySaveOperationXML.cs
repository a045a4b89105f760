/*
 * One nameof constant whose value is the string Save.
 */
namespace alnevan.galnelio.hub.definition.legacy.operation;

public static class LegacySaveOperationXml
{
    public const string Save = nameof(Save);
}
