/*
 * Describes a query kept for offline sync: an owner GUID, a sync id, an IsSynced flag, a set of
 * dependent GUIDs stored as strings, and a nested QueryEvent. Dependents are re-parsed from the
 * strings on every read and written back whole when they change. The QueryEvent is held both as
 * nested properties in the store and as a cached wrapper. The setter keeps the two in step, and
 * onPropertiesSet rebuilds the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.offline
{
  public class OfflineQuery : Propertied
  {
    #region Properties

    private QueryEvent _queryEvent;

    #endregion Properties



    #region Methods

    #region Dependent

    public OfflineQuery Dependent(Guid dependent)
    {
      var currentDependents = Dependents();
      // Writes back only when the GUID is new, so adding a duplicate leaves the store as it was.
      if (currentDependents.Add(dependent))
      {
        Properties.Strings("Dependents", currentDependents.Select(d => d.ToString()));
      }

      return this;
    }

    public ISet<Guid> Dependents()
    {
      // Guid.Parse throws FormatException if a stored string is not a GUID.
      return Properties.Strings("Dependents")
                       .Select(s => Guid.Parse(s))
                       .ToHashSetGalnelio();
    }

    public OfflineQuery RemoveDependent(Guid dependent)
    {
      var currentDependents = Dependents();
      if (currentDependents.Remove(dependent))
      {
        Properties.Strings("Dependents", currentDependents.Select(d => d.ToString()));
      }

      return this;
    }

    #endregion Dependent



    #region IsSynced

    public bool IsSynced()
    {
      // Reads with false as the default.
      return Properties.BoolOrDefault("IsSynced", false).Value;
    }

    public OfflineQuery IsSynced(bool isSynced)
    {
      Properties.Bool("IsSynced", isSynced);

      return this;
    }

    #endregion IsSynced



    #region Owner

    public Guid? Owner()
    {
      return Properties.GuidOrDefault("Owner");
    }

    public OfflineQuery Owner(Guid owner)
    {
      Properties.Guid("Owner", owner);

      return this;
    }

    #endregion Owner



    #region QueryEvent

    public QueryEvent QueryEvent()
    {
      return _queryEvent;
    }

    public OfflineQuery QueryEvent(QueryEvent queryEvent)
    {
      // Writes the nested properties before caching the wrapper, so the store and _queryEvent
      // describe the same event. A null argument puts null in both.
      Properties.Properties("QueryEvent", queryEvent?.Properties);
      _queryEvent = queryEvent;

      return this;
    }

    #endregion QueryEvent



    #region SyncId

    public Guid SyncId()
    {
      return Properties.GuidOrDefault("SyncId", Guid.Empty).Value;
    }

    public OfflineQuery SyncId(Guid syncId)
    {
      Properties.Guid("SyncId", syncId);

      return this;
    }

    #endregion SyncId

    #endregion Methods



    #region Constructors

    public OfflineQuery() : base("OfflineQuery") { }
    public OfflineQuery(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      var queryEventProperties = Properties.Properties("QueryEvent");
      // Builds a wrapper only when QueryEvent properties exist; otherwise _queryEvent is not
      // reassigned here.
      if (queryEventProperties != null)
      {
        _queryEvent = new QueryEvent(queryEventProperties);
      }
    }

    #endregion Propertied
  }
}
