/*
 * Lists what a calculation applies to: default, one item, or many items.
 */
namespace alnevan.galnelio.app.calculation;

public enum CalculationAppliesTo
{
    Default,
    Item,
    Items
}
