/*
 * Two padding sides; Left is zero, Right is one.
 */
namespace alnevan.galnelio.hub.definition.mapping;

public enum PaddingType
{
    Left,

    Right
}
