/*
 * Two removal choices; Default is zero, UnmatchedAny is one.
 */
namespace alnevan.galnelio.hub.definition.mapper.resolve;

public enum ResolveRemoveBy
{
    Default,

    UnmatchedAny
}
