/*
 * Four analysis modes; Default is zero, CurrentItem is three.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum CostWorkBreakdownItemAnalysisMode
{
    Default,

    ModifiedItems,

    SelectedItems,

    CurrentItem
}
