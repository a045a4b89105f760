/*
 * Three position choices; First is zero and the default.
 */
namespace alnevan.galnelio.hub.definition.variable;

public enum Ordinal
{
    First,

    Last,

    Index
}
