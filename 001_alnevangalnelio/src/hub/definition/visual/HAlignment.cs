/*
 * Four horizontal alignments; Left is zero, Stretch is three.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum HAlignment
{
    Left,

    Center,

    Right,

    Stretch
}
