/*
 * Entity property names held as static readonly strings rather than constants. The values are read
 * from this class at run time instead of being copied into callers. They also cannot be used where
 * C# requires a constant, such as switch case labels or attribute arguments.
 */
using alnevan.galnelio.data.loader;
using Newtonsoft.Json;

namespace alnevan.galnelio.entity
{
  public static class EntityProperty
  {
    public static readonly string BaseData = "BaseData";
    public static readonly string BaseDataSource = "BaseDataSource";
    public static readonly string CreateDateTime = "CreateDateTime";
    public static readonly string CreateUserFullName = "CreateUserFullName";
    public static readonly string CreateUserId = "CreateUserId";
    public static readonly string Deleted = "Deleted";
    public static readonly string EntityId = "EntityId";
    public static readonly string EntityInstanceId = "EntityInstanceId";
    public static readonly string IsSearchable = "IsSearchable";
    public static readonly string LastUpdateDateTime = "LastUpdateDateTime";
    public static readonly string LastUpdateFullName = "LastUpdateFullName";
    /// <summary>
    /// The member LastUpdateId yields LastUpdateUserId, the same text as
    /// EntityXml.LastUpdateUserId.
    /// </summary>
    public static readonly string LastUpdateId = "LastUpdateUserId";
    public static readonly string NameKeyData = "NameKeyData";
    public static readonly string ParentDataSourceDef = "ParentDataSourceDef";
    public static readonly string ParentClientId = "ParentClientId";
    public static readonly string ParentTextId = "ParentTextId";
    public static readonly string ParentCustomId = "ParentCustomId";
    public static readonly string EntityDefName = "EntityDefName";
  }
}
