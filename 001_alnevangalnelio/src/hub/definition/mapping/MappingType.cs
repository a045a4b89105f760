/*
 * Three mapping kinds; Default is zero, then Concatenate and ConcatenateDistinct.
 */
namespace alnevan.galnelio.hub.definition.mapping;

public enum MappingType
{
    Default,

    Concatenate,

    ConcatenateDistinct
}
