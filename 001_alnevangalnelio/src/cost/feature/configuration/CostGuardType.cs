/*
 * Two cost guard kinds, StandardCostGuard at 0 and HierarchicalCostGuard at 1.
 */
namespace alnevan.galnelio.cost.feature.configuration
{
  public enum CostGuardType
  {
    StandardCostGuard = 0,
    HierarchicalCostGuard = 1
  }
}
