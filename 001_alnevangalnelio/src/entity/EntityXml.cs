/*
 * Entity names held as static readonly strings, read at run time like those in EntityProperty.
 * Several texts overlap with that class. However, CreateUserName and LastUpdateUserName here
 * differ from its CreateUserFullName and LastUpdateFullName.
 */
namespace alnevan.galnelio.entity
{
  public static class EntityXml
  {
    public static readonly string Cache = "Cache";
    public static readonly string CreateDateTime = "CreateDateTime";
    public static readonly string CreateUserId = "CreateUserId";
    public static readonly string CreateUserName = "CreateUserName";
    public static readonly string EntityId = "EntityId";
    public static readonly string EntityInstanceId = "EntityInstanceId";
    public static readonly string Key = "Key";
    public static readonly string LastUpdateDateTime = "LastUpdateDateTime";
    public static readonly string LastUpdateUserId = "LastUpdateUserId";
    public static readonly string LastUpdateUserName = "LastUpdateUserName";
    public static readonly string Native = "Native";
    public static readonly string OriginalKey = "OriginalKey";
    public static readonly string PartitionId = "PartitionId";
    public static readonly string DomainInstanceId = "DomainInstanceId";
    public static readonly string Content = "Content";
  }
}
