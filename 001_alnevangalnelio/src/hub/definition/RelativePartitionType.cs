/*
 * Relative partition choice; the zero value is None.
 */
namespace alnevan.galnelio.hub.definition {
  public enum RelativePartitionType {
    None,
    Current
  }
}
