/*
 * Two value kinds; Default is zero, Transport is one.
 */
namespace alnevan.galnelio.hub.definition.mapping;

public enum MappingValueType
{
    Default,

    Transport
}
