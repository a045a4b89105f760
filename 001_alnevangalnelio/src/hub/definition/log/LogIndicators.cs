/*
 * One indicator name, Bar, whose string value equals its identifier.
 */
namespace alnevan.galnelio.hub.definition.log;

public static class LogIndicators
{
    public const string Bar = nameof(Bar);
}
