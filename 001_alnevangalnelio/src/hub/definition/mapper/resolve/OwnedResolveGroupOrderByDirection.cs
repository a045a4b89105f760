/*
 * Two sort directions; Ascending is zero and therefore the default.
 */
namespace alnevan.galnelio.hub.definition.mapper.resolve;

public enum OwnedResolveGroupOrderByDirection
{
    Ascending,

    Descending
}
