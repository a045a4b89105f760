/*
 * Describes an app taking part in offline sync: scope, enabled flag, marker, owner, sync id and
 * target, a set of dependent GUIDs, and two child lists (notification entity definitions and
 * offline queries). Scalars live directly in the inherited Properties store. Dependents are stored
 * there as GUID strings and re-parsed on each read. Each child list is created lazily under its
 * key constant and cached as a PropertiedCollection. onPropertiesSet rebuilds both caches from the
 * store using the same constants, so each list is found again under the name it was created with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.data;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.offline
{
  public class OfflineApp : Propertied
  {
    #region Properties

    private PropertiedCollection<NotificationEntityDef> _notificationEntityDefs;
    private PropertiedCollection<OfflineQuery> _queries;

    #endregion Properties



    #region Methods

    #region AppScope

    public AppScope AppScope()
    {
      // The default is written as app.AppScope.Default because, inside this class, the bare name
      // AppScope in an expression resolves to this method rather than the enum.
      return Properties.EnumOrDefault("AppScope", app.AppScope.Default);
    }

    public OfflineApp AppScope(AppScope appScope)
    {
      Properties.Enum("AppScope", appScope);

      return this;
    }

    #endregion AppScope



    #region Dependent

    public OfflineApp Dependent(Guid dependent)
    {
      // Reads a fresh set, adds to it, and writes the whole list back only when Add reports a new
      // GUID. Adding a GUID that is already present leaves the stored strings untouched.
      var currentDependents = Dependents();
      if (currentDependents.Add(dependent))
      {
        Properties.Strings("Dependents", currentDependents.Select(d => d.ToString()));
      }

      return this;
    }

    public ISet<Guid> Dependents()
    {
      // Every stored string goes through Guid.Parse, which throws FormatException on a string that
      // is not a GUID.
      return Properties.Strings("Dependents")
                       .Select(s => Guid.Parse(s))
                       .ToHashSetGalnelio();
    }

    public OfflineApp RemoveDependent(Guid dependent)
    {
      var currentDependents = Dependents();
      // Writes back only when the GUID was present, so removing an absent GUID changes nothing.
      if (currentDependents.Remove(dependent))
      {
        Properties.Strings("Dependents", currentDependents.Select(d => d.ToString()));
      }

      return this;
    }

    #endregion Dependent



    #region IsEnabled

    public bool IsEnabled()
    {
      return Properties.BoolOrDefault("IsEnabled", false).Value;
    }

    public OfflineApp IsEnabled(bool isEnabled)
    {
      Properties.Bool("IsEnabled", isEnabled);

      return this;
    }

    #endregion IsEnabled



    #region Marker

    public long Marker()
    {
      // Reads with 0 as the default and unwraps to a plain long.
      return Properties.LongOrDefault("Marker", 0).Value;
    }

    public OfflineApp Marker(long marker)
    {
      Properties.Long("Marker", marker);

      return this;
    }

    #endregion Marker



    #region NotificationEntityDefs

    const string notificationEntityDefsKey = "NotificationEntityDefs";

    public OfflineApp NotificationEntityDef(NotificationEntityDef notificationEntityDef)
    {
      // Ensures the lazily created collection exists before adding. The first add therefore also
      // creates the nested properties under notificationEntityDefsKey.
      createNotificationEntityDefs();

      _notificationEntityDefs.Add(notificationEntityDef);

      return this;
    }

    public IEnumerable<NotificationEntityDef> NotificationEntityDefs()
    {
      // Falls back to an empty sequence. Unlike the other list getters in these classes, it
      // returns IEnumerable rather than IOrdered.
      return _notificationEntityDefs ?? Enumerable.Empty<NotificationEntityDef>();
    }

    public OfflineApp NotificationEntityDefs(IEnumerable<NotificationEntityDef> notificationEntityDefs)
    {
      // Clears first so the call replaces the list. With null or empty input, an existing
      // collection is left empty rather than dropped, and none is created if there was none.
      if (_notificationEntityDefs != null)
      {
        _notificationEntityDefs.Clear();
      }

      if ((notificationEntityDefs != null) && notificationEntityDefs.Any())
      {
        createNotificationEntityDefs();

        _notificationEntityDefs.AddRange(notificationEntityDefs);
      }

      return this;
    }

    private void createNotificationEntityDefs()
    {
      if (_notificationEntityDefs == null)
      {
        // Uses the same key constant that onPropertiesSet reads, so a rebuilt OfflineApp finds
        // this child list again.
        _notificationEntityDefs = new PropertiedCollection<NotificationEntityDef>(this.Properties.New(notificationEntityDefsKey));
      }
    }

    #endregion NotificationEntityDefs



    #region Owner

    public Guid? Owner()
    {
      return Properties.GuidOrDefault("Owner");
    }

    public OfflineApp Owner(Guid owner)
    {
      Properties.Guid("Owner", owner);

      return this;
    }

    #endregion Owner



    #region Queries

    const string queriesKey = "Queries";

    public OfflineApp Query(OfflineQuery query)
    {
      createQueries();

      _queries.Add(query);

      return this;
    }

    public IOrdered<OfflineQuery> Queries()
    {
      return _queries ?? OrderedHelper<OfflineQuery>.Empty;
    }

    public OfflineApp RemoveQuery(OfflineQuery query)
    {
      // Null-conditional, so removing before any query was added does nothing.
      _queries?.Remove(query);

      return this;
    }

    private void createQueries()
    {
      if (_queries == null)
      {
        _queries = new PropertiedCollection<OfflineQuery>(this.Properties.New(queriesKey));
      }
    }

    #endregion Queries



    #region SyncId

    public Guid SyncId()
    {
      // Reads with Guid.Empty as the default and unwraps to a non-nullable Guid.
      return Properties.GuidOrDefault("SyncId", Guid.Empty).Value;
    }

    public OfflineApp SyncId(Guid syncId)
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

    public OfflineApp Target(string target)
    {
      Properties.String("Target", target);

      return this;
    }

    #endregion Target

    #endregion Methods



    #region Constructors

    public OfflineApp() : base("OfflineApp") { }
    public OfflineApp(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // Each cache becomes null when its key is absent, and the getters then return empty lists.
      _notificationEntityDefs = Properties.Properties(notificationEntityDefsKey)?.ToPropertiedCollection<NotificationEntityDef>();
      _queries                = Properties.Properties(queriesKey)?.ToPropertiedCollection<OfflineQuery>();
    }

    #endregion Propertied
  }
}
