/*
 * Three auto layouts; None is zero and the default.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum TableAutoLayout
{
    None,

    Horizontal,

    Vertical
}
