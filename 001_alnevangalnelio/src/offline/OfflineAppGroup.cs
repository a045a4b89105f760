/*
 * Describes a group of offline apps: label, target, marker, sync id, and enabled and
 * include-references flags, all in the inherited Properties store. The apps form a lazily created
 * PropertiedCollection of OfflineApp bound to nested properties under appsKay. App and RemoveApp
 * edit it one item at a time, while ReplaceApps swaps its whole contents. onPropertiesSet rebuilds
 * the cached list from the store.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.offline
{
  public class OfflineAppGroup : Propertied
  {
    #region Properties

    private PropertiedCollection<OfflineApp> _apps;

    #endregion Properties



    #region Methods

    #region Apps

    const string appsKay = "Apps";

    public OfflineAppGroup App(OfflineApp app)
    {
      createApps();

      _apps.Add(app);

      return this;
    }

    public IOrdered<OfflineApp> Apps()
    {
      return _apps ?? OrderedHelper<OfflineApp>.Empty;
    }

    public OfflineAppGroup RemoveApp(OfflineApp app)
    {
      // Null-conditional, so removal before any app has been added is a no-op.
      _apps?.Remove(app);

      return this;
    }

    public OfflineAppGroup ReplaceApps(IEnumerable<OfflineApp> apps)
    {
      // Creates the collection even when apps is empty, then clears and adds. After the call, the
      // list holds exactly the given apps.
      createApps();

      _apps.Clear();
      _apps.AddRange(apps);

      return this;
    }

    private void createApps()
    {
      if (_apps == null)
      {
        _apps = new PropertiedCollection<OfflineApp>(Properties.New(appsKay));
      }
    }

    #endregion Apps



    #region IncludeReferences

    public bool IncludeReferences()
    {
      // IncludeReferences and IsEnabled both read with false as the default.
      return Properties.BoolOrDefault("IncludeReferences", false).Value;
    }

    public OfflineAppGroup IncludeReferences(bool includeReferences)
    {
      Properties.Bool("IncludeReferences", includeReferences);

      return this;
    }

    #endregion IncludeReferences



    #region IsEnabled

    public bool IsEnabled()
    {
      return Properties.BoolOrDefault("IsEnabled", false).Value;
    }

    public OfflineAppGroup IsEnabled(bool isEnabled)
    {
      Properties.Bool("IsEnabled", isEnabled);

      return this;
    }

    #endregion IsEnabled



    #region Label

    public string Label()
    {
      return Properties.String("Label");
    }

    public OfflineAppGroup Label(string label)
    {
      Properties.String("Label", label);

      return this;
    }

    #endregion Label



    #region Marker

    public long Marker()
    {
      // Reads with 0 as the default and unwraps to a plain long.
      return Properties.LongOrDefault("Marker", 0).Value;
    }

    public OfflineAppGroup Marker(long marker)
    {
      Properties.Long("Marker", marker);

      return this;
    }

    #endregion Marker



    #region SyncId

    public System.Guid SyncId()
    {
      return Properties.GuidOrDefault("SyncId", System.Guid.Empty).Value;
    }

    public OfflineAppGroup SyncId(System.Guid syncId)
    {
      Properties.Guid("SyncId", syncId);

      return this;
    }

    #endregion SyncId



    #region Target

    public string Target()
    {
      return Properties.String("Target");
    }

    public OfflineAppGroup Target(string target)
    {
      Properties.String("Target", target);

      return this;
    }

    #endregion Target

    #endregion Methods



    #region Constructors

    public OfflineAppGroup() : base("OfflineAppGroup") { }
    public OfflineAppGroup(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // Null when the store has no entry under appsKay, which makes Apps() return the shared empty
      // list.
      _apps = Properties.Properties(appsKay)?.ToPropertiedCollection<OfflineApp>();
    }

    #endregion Propertied
  }
}
