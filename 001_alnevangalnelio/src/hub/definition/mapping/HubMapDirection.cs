/*
 * Five map directions with implicit values; Default is zero.
 */
namespace alnevan.galnelio.hub.definition.mapping;

public enum HubMapDirection
{
    Default,

    Down,

    Up,

    ProcessedFrom,

    ProcessedTo
}
