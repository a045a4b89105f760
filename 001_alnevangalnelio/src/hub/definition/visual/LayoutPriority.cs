/*
 * Three priorities; Default is zero, Mandatory one, Preferred two.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum LayoutPriority
{
    Default,

    Mandatory,

    Preferred
}
