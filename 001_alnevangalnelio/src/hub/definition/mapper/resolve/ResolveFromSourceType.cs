/*
 * Two source choices; Data is zero, Source is one.
 */
namespace alnevan.galnelio.hub.definition.mapper.resolve;

public enum ResolveFromSourceType
{
    Data,

    Source
}
