/*
 * Transport condition kinds; HasPartitionMap is the only one, so also the default.
 */
namespace alnevan.galnelio.hub.condition {
  public enum TransportConditionType {
    HasPartitionMap
  }
}
