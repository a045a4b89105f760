/*
 * Propertied container that exposes a single grouping.
 */
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {
  public interface IGroupingContainer: IPropertied {
    Grouping Grouping();
  }
}
