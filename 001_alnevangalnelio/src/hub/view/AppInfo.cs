/*
 * Describes an app through a label, a name, a partition id and an ordered list of AppListInfo
 * items, all held in the object's property collection. The list is a "Lists" sub-collection
 * wrapped by an AppListInfoCollection, created on the first List call or rebuilt when properties
 * are set. AppInfoCollection turns stored sub-collections back into AppInfo objects.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view {

  public class AppInfo : Propertied {

    private static class Names {
      public const string AppInfo = "AppInfo";
      public const string Label = "Label";
      public const string Lists = "Lists"; 
      public const string Name = "Name";
      public const string PartitionId = "PartitionId";
    }
    private AppListInfoCollection _lists;

    public string Label() {
      return base.Properties.String(Names.Label);
    }

    public AppInfo Label(string label) {
      base.Properties.String(Names.Label, label);
      return this;
    }

    /// <summary>
    /// Creates the "Lists" sub-collection lazily, then appends. Calls return this for chaining.
    /// </summary>
    public AppInfo List(AppListInfo list) {
      if (_lists == null) {
        _lists = new AppListInfoCollection(base.Properties.New(Names.Lists));
      }
      _lists.Add(list);
      return this;
    }

    /// <summary>
    /// Returns a shared empty ordered set when no list was added or loaded.
    /// </summary>
    public IOrdered<AppListInfo> Lists() {
      return _lists ?? OrderedHelper<AppListInfo>.Empty;
    }

    public string Name() {
      return base.Properties.String(Names.Name);
    }

    public AppInfo Name(string name) {
      base.Properties.String(Names.Name, name);
      return this;
    }

    /// <summary>
    /// A missing "PartitionId" reads as 0.
    /// </summary>
    public long PartitionId() {
      return base.Properties.LongOrDefault(Names.PartitionId, 0).Value;
    }

    public AppInfo PartitionId(long partitionId) {
      base.Properties.Long(Names.PartitionId, partitionId);
      return this;
    }

    public AppInfo() : base("AppInfo") { }
    public AppInfo(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Re-wraps a stored "Lists" sub-collection so that Lists() sees loaded data.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var lists = base.Properties.Properties(Names.Lists);
      if (lists!=null) {
        _lists = new AppListInfoCollection(lists);
      }
    }
  }

  /// <summary>
  /// Supplies createAppInfo as the factory that wraps each stored item's properties in an AppInfo.
  /// </summary>
  public class AppInfoCollection : PropertiedCollection<AppInfo> {
    public AppInfoCollection(PropertyCollection properties) : base(properties, createAppInfo) {
    }

    public AppInfoCollection(string name) : base(name, createAppInfo) {
    }

    private static AppInfo createAppInfo(PropertyCollection properties) {
      return new AppInfo(properties);
    }
  }
}
