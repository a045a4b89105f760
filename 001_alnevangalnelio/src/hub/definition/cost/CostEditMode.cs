/*
 * Cost edit modes; the zero value is Default, not UnitPrice.
 */
namespace alnevan.galnelio.hub.definition.cost {
  public enum CostEditMode {
    Default,
    UnitPrice,
    TotalValue,
    Composite,
    UnitPriceCalculated,
    All,
    Dynamic,
    LumpSum
  }
}
