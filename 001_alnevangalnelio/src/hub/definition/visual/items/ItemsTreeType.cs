/*
 * Three tree kinds; Default is zero, then ParentLink and WorkBreakdown.
 */
namespace alnevan.galnelio.hub.definition.visual.items;

public enum ItemsTreeType
{
    Default,

    ParentLink,

    WorkBreakdown
}
