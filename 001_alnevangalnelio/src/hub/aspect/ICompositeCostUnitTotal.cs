/*
 * Exposes ordered composite cost units and a status path string.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.cost;

namespace alnevan.galnelio.hub.aspect {
  public interface ICompositeCostUnitTotal {
    IOrdered<IEntityDefCostCompositeUnit> CompositeUnits();
    string StatusPath();
  }
}
