/*
 * Markup summary item kinds with implicit values 0 to 2.
 */
namespace alnevan.galnelio.cost.feature.markups
{
  public enum CostMarkupSummaryItemType
  {
    Default,
    Heading,
    Calculation
  }
}
