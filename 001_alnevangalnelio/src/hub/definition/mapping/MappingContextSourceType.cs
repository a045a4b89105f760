/*
 * Four context sources; None is zero, so unset values mean None.
 */
namespace alnevan.galnelio.hub.definition.mapping;

public enum MappingContextSourceType
{
    None,

    SelectedItem,

    RootDocument,

    Ancestor
}
