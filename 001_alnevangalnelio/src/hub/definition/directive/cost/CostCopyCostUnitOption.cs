/*
 * Copy options for cost units; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition.directive.cost {
  public enum CostCopyCostUnitOption {
    Default,
    TotalToUnitPrice
  }
}
