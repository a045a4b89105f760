/*
 * Enum of partition import states; Pending is 0, the default value.
 */
namespace alnevan.galnelio.environmentcopy
{
  public enum PartitionImportStatus
  {
    Pending,
    Processing,
    Failed,
    Complete
  }
}
