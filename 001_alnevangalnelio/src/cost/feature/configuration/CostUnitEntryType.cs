/*
 * Cost unit entry kinds explicitly numbered 0 to 6, with None as 0.
 */
namespace alnevan.galnelio.cost.feature.configuration
{
  public enum CostUnitEntryType
  {
    None = 0,
    UnitPrice = 1,
    TotalValue = 2,
    LumpSum = 3,
    UnitPriceCalculated = 4,
    Composite = 5,
    Custom = 6
  }
}
