/*
 * A generic provider: one overload of each method takes a setting and returns T, and the other
 * takes nothing and returns the default setting.
 */
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.cost.feature.configuration
{
  public interface ICostConfigurationProvider<T>
  {
    T DefaultCostUnitEntryType(CostUnitEntryTypeSetting costUnitEntryType);
    CostUnitEntryTypeSetting DefaultCostUnitEntryType();
    T DefaultTaxEntryType(TaxEntryTypeSetting taxEntryType);
    TaxEntryTypeSetting DefaultTaxEntryType();
    string AppName();
  }
}
