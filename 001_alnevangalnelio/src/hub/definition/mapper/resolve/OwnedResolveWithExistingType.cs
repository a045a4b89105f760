/*
 * Two handling choices; RemoveAll is zero, RemoveSameOrigin is one.
 */
namespace alnevan.galnelio.hub.definition.mapper.resolve;

public enum OwnedResolveWithExistingType
{
    RemoveAll,

    RemoveSameOrigin
}
