/*
 * Container partition context kinds; the zero value is Default.
 */
namespace alnevan.galnelio.hub.context {
  public enum ContainerPartitionContextType {
    Default,
    CurrentEntity
  }
}
