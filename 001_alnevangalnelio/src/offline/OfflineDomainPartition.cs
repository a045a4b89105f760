/*
 * Describes a partition of an offline domain: Id, Label, SyncId and an IsEnabled flag in the
 * inherited Properties store, plus a lazily created list of OfflineAppGroup objects under
 * appGroupsKay. AppGroup creates the list on first use and adds to it. RemoveAppGroup removes only
 * if the list exists. onPropertiesSet rebuilds the cached list from the store.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.offline
{
  public class OfflineDomainPartition : Propertied
  {
    #region Properties

    private PropertiedCollection<OfflineAppGroup> _appGroups;

    #endregion Properties



    #region Methods

    #region AppGroups

    const string appGroupsKay = "AppGroups";

    public OfflineDomainPartition AppGroup(OfflineAppGroup appGroup)
    {
      // The null check inside createAppGroups makes repeated adds reuse one collection rather than
      // replacing it.
      createAppGroups();

      _appGroups.Add(appGroup);

      return this;
    }

    public IOrdered<OfflineAppGroup> AppGroups()
    {
      return _appGroups ?? OrderedHelper<OfflineAppGroup>.Empty;
    }

    public OfflineDomainPartition RemoveAppGroup(OfflineAppGroup appGroup)
    {
      _appGroups?.Remove(appGroup);

      return this;
    }

    private void createAppGroups()
    {
      if (_appGroups == null)
      {
        _appGroups = new PropertiedCollection<OfflineAppGroup>(Properties.New(appGroupsKay));
      }
    }

    #endregion AppGroups



    #region Id

    public long Id()
    {
      // Reads with 0 as the default and unwraps, giving a plain long.
      return Properties.LongOrDefault("Id", 0).Value;
    }

    public OfflineDomainPartition Id(long id)
    {
      Properties.Long("Id", id);

      return this;
    }

    #endregion Id



    #region IsEnabled

    public bool IsEnabled()
    {
      // Reads with false as the default.
      return Properties.BoolOrDefault("IsEnabled", false).Value;
    }

    public OfflineDomainPartition IsEnabled(bool isEnabled)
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

    public OfflineDomainPartition Label(string label)
    {
      Properties.String("Label", label);

      return this;
    }

    #endregion Label



    #region SyncId

    public System.Guid SyncId()
    {
      // Reads with Guid.Empty as the default and unwraps to a non-nullable Guid.
      return Properties.GuidOrDefault("SyncId", System.Guid.Empty).Value;
    }

    public OfflineDomainPartition SyncId(System.Guid syncId)
    {
      Properties.Guid("SyncId", syncId);

      return this;
    }

    #endregion SyncId

    #endregion Methods


    #region Constructors

    public OfflineDomainPartition() : base("OfflineDomainPartition") { }
    public OfflineDomainPartition(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // Null when no entry exists under appGroupsKay, so AppGroups() then returns the shared empty
      // list.
      _appGroups = Properties.Properties(appGroupsKay)?.ToPropertiedCollection<OfflineAppGroup>();
    }

    #endregion Propertied
  }
}
