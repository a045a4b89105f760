/*
 * Nine mapping source kinds numbered zero to eight, Default first.
 */
namespace alnevan.galnelio.hub.definition.mapping;

public enum MappingFromType
{
    Default,

    Source,

    Query,

    Variable,

    EventSource,

    Expression,

    ContextSource,

    Entity,

    EntityList
}
