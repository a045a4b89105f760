/*
 * Propertied container with separate ordered pre and post directive lists.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {
  public interface IGroupingDirectiveContainer: IPropertied {
    IOrdered<Directive> PreDirectives();
    IOrdered<Directive> PostDirectives();
  }
}
