/*
 * Describes an app list through flat values stored in the object's property collection: ids, host
 * details, a hosted flag, a label, a name and a partition id. Each value has a getter and a fluent
 * setter that returns this. For example, new AppListInfo().Id(7).Name("a") yields Id() == 7 and
 * Name() == "a". AppListInfoCollection rebuilds AppListInfo objects from stored sub-collections,
 * and AppInfo uses it for its "Lists" entry.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.session;

namespace alnevan.galnelio.hub.view {
  public class AppListInfo : Propertied {
    public AppListInfo() : base("AppListInfo") { }

    public AppListInfo(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Property keys. Each getter and setter pair reads and writes under the same key.
    /// </summary>
    private static class Names {
      public const string AppListInfo = "AppListInfo";
      public const string DomainShareId = "DomainShareId";
      public const string HostDomainKey = "HostDomainKey";
      public const string HostDomainPartitionId = "HostDomainPartitionId";
      public const string HostResourceKeyId = "HostResourceKeyId";
      public const string Id = "Id";
      public const string IsHosted = "IsHosted";
      public const string Label = "Label";
      public const string Name = "Name";
      public const string PartitionId = "PartitionId";
    }
    /// <summary>
    /// String getters return whatever String(name) yields for a missing key. Only the numeric and
    /// boolean getters substitute a default.
    /// </summary>
    public string DomainShareId() {
      return base.Properties.String(Names.DomainShareId);
    }

    public AppListInfo DomainShareId(string domainShareId) {
      base.Properties.String(Names.DomainShareId, domainShareId);
      return this;
    }

    public string HostDomainKey() {
      return base.Properties.String(Names.HostDomainKey);
    }

    public AppListInfo HostDomainKey(string hostDomainKey) {
      base.Properties.String(Names.HostDomainKey, hostDomainKey);
      return this;
    }

    /// <summary>
    /// A missing key reads as 0, so 0 cannot be told apart from "not set".
    /// </summary>
    public long HostDomainPartitionId() {
      return base.Properties.LongOrDefault(Names.HostDomainPartitionId, 0).Value;
    }

    public AppListInfo HostDomainPartitionId(long hostDomainPartitionId) {
      base.Properties.Long(Names.HostDomainPartitionId, hostDomainPartitionId);
      return this;
    }

    /// <summary>
    /// Same rule as the other numeric getters: an absent value becomes 0.
    /// </summary>
    public long HostResourceKeyId() {
      return base.Properties.LongOrDefault(Names.HostResourceKeyId, 0).Value;
    }

    public AppListInfo HostResourceKeyId(long hostResourceKeyId) {
      base.Properties.Long(Names.HostResourceKeyId, hostResourceKeyId);
      return this;
    }

    /// <summary>
    /// Id() also reads 0 when unset, so a fresh AppListInfo reports Id 0.
    /// </summary>
    public long Id() {
      return base.Properties.LongOrDefault(Names.Id, 0).Value;
    }

    public AppListInfo Id(long id) {
      base.Properties.Long(Names.Id, id);
      return this;
    }

    /// <summary>
    /// An absent "IsHosted" reads as false.
    /// </summary>
    public bool IsHosted() {
      return base.Properties.BoolOrDefault(Names.IsHosted, false).Value;
    }

    public AppListInfo IsHosted(bool isHosted) {
      base.Properties.Bool(Names.IsHosted, isHosted);
      return this;
    }

    public string Label() {
      return base.Properties.String(Names.Label);
    }

    public AppListInfo Label(string label) {
      base.Properties.String(Names.Label, label);
      return this;
    }

    public string Name() {
      return base.Properties.String(Names.Name);
    }

    public AppListInfo Name(string name) {
      base.Properties.String(Names.Name, name);
      return this;
    }
    
    /// <summary>
    /// Defaults to 0 when no partition id is stored.
    /// </summary>
    public long PartitionId() {
      return base.Properties.LongOrDefault(Names.PartitionId, 0).Value;
    }

    public AppListInfo PartitionId(long partitionId) {
      base.Properties.Long(Names.PartitionId, partitionId);
      return this;
    }
  }

  /// <summary>
  /// Wraps each stored item's property collection in a new AppListInfo through the
  /// createAppListInfo factory.
  /// </summary>
  public class AppListInfoCollection : PropertiedCollection<AppListInfo> {
    public AppListInfoCollection(PropertyCollection properties) : base(properties, createAppListInfo) {
    }

    public AppListInfoCollection(string name) : base(name, createAppListInfo) {
    }

    private static AppListInfo createAppListInfo(PropertyCollection properties) {
      return new AppListInfo(properties);
    }
  }

}
