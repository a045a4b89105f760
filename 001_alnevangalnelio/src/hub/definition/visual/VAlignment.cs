/*
 * Four vertical alignments; Top is zero, Stretch is three.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum VAlignment
{
    Top,

    Center,

    Bottom,

    Stretch
}
