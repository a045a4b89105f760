/*
 * Propagation modes for composite units; Default is the zero value.
 */
namespace alnevan.galnelio.hub.aspect {
  public enum CompositeUnitPropagationMode {
    Default,
    None,
    ToEmptyCompositeCostUnits
  }
}
