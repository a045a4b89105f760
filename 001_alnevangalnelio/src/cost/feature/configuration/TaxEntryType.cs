/*
 * Tax entry kinds explicitly numbered 0 to 3, with None as 0.
 */
namespace alnevan.galnelio.cost.feature.configuration
{
  public enum TaxEntryType
  {
    None = 0,
    ItemTotal = 1,
    SeparateLineItem = 2,
    Custom = 3
  }
}
