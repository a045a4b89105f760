/*
 * Propertied container that exposes its directives as an ordered collection.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {
  public interface IDirectiveContainer: IPropertied {
    IOrdered<Directive> Directives();
  }
}
