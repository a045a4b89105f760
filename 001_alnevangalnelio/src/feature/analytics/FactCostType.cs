/*
 * Enum of cost types; None is 0, the default value.
 */
namespace alnevan.galnelio.feature.analytics
{
  public enum FactCostType
  {
    None,
    Actual,
    Budget,
    Expense,
    EarnedValue
  }
}
