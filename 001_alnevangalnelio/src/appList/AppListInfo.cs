/*
 * Holds app list summary data as named values in the inherited property collection and exposes
 * each value as a pair of same-named methods. The overload with no argument reads the value. The
 * overload with an argument stores it and returns this, so calls can be chained, as in new
 * AppListInfo().Id(5).Label(text).
 */
using alnevan.galnelio.applist;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.appList
{
  public class AppListInfo : Propertied
  {
    private AppList _appList;

    /// <summary>
    /// Reads fall back to 0 or false when the property is absent, so an unset Id and an Id stored
    /// as 0 look the same to callers.
    /// </summary>
    public long Id()
    {
      return Properties.LongOrDefault(Names.Id, 0).Value;
    }
    public AppListInfo Id(long id)
    {
      Properties.Long(Names.Id, id);
      return this;
    }

    /// <summary>
    /// Uses the literal key IsHosted, which has no entry in Names.
    /// </summary>
    public bool IsHosted()
    {
      return Properties.BoolOrDefault("IsHosted", false).Value;
    }
    public AppListInfo IsHosted(bool isHosted)
    {
      Properties.Bool("IsHosted", isHosted);
      return this;
    }

    public long PartitionId()
    {
      return Properties.LongOrDefault(Names.PartitionId, 0).Value;
    }
    public AppListInfo PartitionId(long partitionId)
    {
      Properties.Long(Names.PartitionId, partitionId);
      return this;
    }

    public long DomainPartitionId()
    {
      return Properties.LongOrDefault(Names.DomainPartitionId, 0).Value;
    }
    public AppListInfo DomainPartitionId(long domainPartitionId)
    {
      Properties.Long(Names.DomainPartitionId, domainPartitionId);
      return this;
    }

    public string Label()
    {
      return Properties.String(Names.Label);
    }
    public AppListInfo Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public bool IsLimitedViewRole()
    {
      return Properties.BoolOrDefault(Names.IsLimitedViewRole, false).Value;
    }
    public AppListInfo IsLimitedViewRole(bool isLimitedViewRole)
    {
      Properties.Bool(Names.IsLimitedViewRole, isLimitedViewRole);
      return this;
    }

    public string StatusDescription()
    {
      return Properties.String(Names.StatusDescription);
    }
    public AppListInfo StatusDescription(string statusDescription)
    {
      Properties.String(Names.StatusDescription, statusDescription);
      return this;
    }

    /// <summary>
    /// The AppList is held in a field and not in the property collection, so an instance built from
    /// a PropertyCollection starts with no AppList.
    /// </summary>
    public AppList AppList()
    {
      return _appList;
    }
    public AppListInfo AppList(AppList appList)
    {
      _appList = appList;
      return this;
    }

    /// <summary>
    /// Passes Names.AppListInfo to the base class; the other constructor takes an existing
    /// collection instead.
    /// </summary>
    public AppListInfo() : base(Names.AppListInfo)
    {
    }
    public AppListInfo(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string AppListInfo = "AppListInfo";
      public const string Id = "Id";
      public const string DomainPartitionId = "DomainPartitionId";
      public const string PartitionId = "PartitionId";
      public const string Label = "Label";
      public const string IsLimitedViewRole = "IsLimitedViewRole";
      public const string StatusDescription = "StatusDescription";
      public const string IsProjectDirectoryEnforced = "IsProjectDirectoryEnforced";
    }
  }
}
