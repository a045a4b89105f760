/*
 * App setting lookup returning success plus value and type; scope defaults to Partition.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;

namespace alnevan.galnelio.hub.condition {
  public delegate bool ResolveAppSettingValue(string appName, string name, out string value, out EntityAttributeDataType dataType, PartitionScope partitionScope = PartitionScope.Partition);
}
