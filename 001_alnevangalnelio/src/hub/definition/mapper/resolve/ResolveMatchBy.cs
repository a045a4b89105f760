/*
 * Three matching choices; Default is zero, then Name and Path.
 */
namespace alnevan.galnelio.hub.definition.mapper.resolve;

public enum ResolveMatchBy
{
    Default,

    Name,

    Path
}
