/*
 * Three selection modes; Default is zero, Multiple one, Single two.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum SelectionMode
{
    Default,

    Multiple,

    Single
}
