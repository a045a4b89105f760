/*
 * Byte-backed enum: Default is 0, RootOnly 1, PartitionOnly 2.
 */
namespace alnevan.galnelio.hub.definition {
  public enum StartPartitionAvailableIn: byte {
    Default = 0,
    RootOnly,
    PartitionOnly
  }
}
