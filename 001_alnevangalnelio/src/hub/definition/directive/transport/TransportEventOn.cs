/*
 * Transport event side, source or target; defaults to Source.
 */
namespace alnevan.galnelio.hub.definition.directive.transport {
  public enum TransportEventOn {
    Source,
    Target
  }
}
