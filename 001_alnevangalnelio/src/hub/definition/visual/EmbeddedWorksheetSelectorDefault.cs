/*
 * Three selector defaults; Default is zero and None is one.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum EmbeddedWorksheetSelectorDefault
{
    Default,

    None,

    FirstOrDefault
}
