/*
 * String constants naming persistence attributes such as ids, partition ids and created or
 * modified times; each value matches its name.
 */
namespace alnevan.galnelio.hub {
  public static class PersistenceAttribute {
    public const string CreatedDateTime = "CreatedDateTime";
    public const string DomainPartitionId = "DomainPartitionId";
    public const string Id = "Id";
    public const string Instance = "Instance";
    public const string InstanceId = "InstanceId";
    public const string ModifiedDateTime = "ModifiedDateTime";
    public const string PartitionId = "PartitionId";
  }
}
