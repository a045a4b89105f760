/*
 * Returns the current cost unit entry type and tax entry type.
 */
namespace alnevan.galnelio.cost.feature.configuration
{
  public interface ICostConfigurationValueProvider
  {
    CostUnitEntryType GetCurrentCostUnitEntryType();
    TaxEntryType GetCurrentTaxEntryType();
  }
}
