namespace alnevan.galnelio.outflow
{
  /// <summary>
  /// Which child partitions an outflow includes.
  /// </summary>
  public enum ChildPartitionType
  {
    Default
  }
}
