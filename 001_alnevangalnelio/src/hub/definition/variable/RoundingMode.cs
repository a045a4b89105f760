/*
 * Five rounding modes; Up, value four, carries the Obsolete attribute.
 */
namespace alnevan.galnelio.hub.definition.variable;

public enum RoundingMode
{
    Default,

    AwayFromZero,

    ToEven,

    Floor,

    [System.Obsolete]
    Up
}
