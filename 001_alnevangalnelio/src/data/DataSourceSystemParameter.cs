/*
 * Names for system data source parameters; Wildcard is the single asterisk character rather than a
 * word.
 */
namespace alnevan.galnelio.data
{
  public static class DataSourceSystemParameter
  {
    public const string CommunityKey = "CommunityKey";
    public const string Id = "Id";
    public const string PartitionId = "PartitionId";
    public const string ChildPartitionMode = "ChildPartitionMode";
    public const string Wildcard = "*";
  }
}
