/*
 * Describes one offline domain: a DomainKey and Label in the inherited Properties store, plus
 * three child lists of apps, partitions and queries. Each list is a PropertiedCollection created
 * on the first add under its own key constant and cached in a field. Until then, the getters
 * return a shared empty list. onPropertiesSet rebuilds all three caches from the store with the
 * same constants, so each list is found again under the name it was created with.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.data;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;

namespace alnevan.galnelio.offline
{
  public class OfflineDomain : Propertied
  {
    #region Properties

    private PropertiedCollection<OfflineApp>          _apps;
    private PropertiedCollection<OfflineDomainPartition> _partitions;
    private PropertiedCollection<OfflineQuery>        _queries;

    #endregion Properties



    #region Methods

    #region Apps

    const string appsKay = "Apps";

    public OfflineDomain App(OfflineApp app)
    {
      // Creation must come before Add because _apps stays null until the first app is added.
      createApps();

      _apps.Add(app);

      return this;
    }

    public IOrdered<OfflineApp> Apps()
    {
      return _apps ?? OrderedHelper<OfflineApp>.Empty;
    }

    public OfflineDomain RemoveApp(OfflineApp app)
    {
      // Null-conditional, so removing an app before any exists does nothing.
      _apps?.Remove(app);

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



    #region DomainKey

    public string DomainKey()
    {
      return Properties.String("DomainKey");
    }

    public OfflineDomain DomainKey(string domainKey)
    {
      Properties.String("DomainKey", domainKey);

      return this;
    }

    #endregion DomainKey



    #region Label

    public string Label()
    {
      return Properties.String("Label");
    }

    public OfflineDomain Label(string label)
    {
      Properties.String("Label", label);

      return this;
    }

    #endregion Label



    #region Partitions

    const string partitionsKey = "Partitions";

    public OfflineDomain Partition(OfflineDomainPartition partition)
    {
      createPartitions();

      _partitions.Add(partition);

      return this;
    }

    public IOrdered<OfflineDomainPartition> Partitions()
    {
      // Returns the shared empty list while no partition has been added, instead of the null
      // field.
      return _partitions ?? OrderedHelper<OfflineDomainPartition>.Empty;
    }

    public OfflineDomain RemovePartition(OfflineDomainPartition partition)
    {
      _partitions?.Remove(partition);

      return this;
    }

    private void createPartitions()
    {
      if (_partitions == null)
      {
        // Nested properties go under partitionsKey, the constant onPropertiesSet reads back.
        _partitions = new PropertiedCollection<OfflineDomainPartition>(Properties.New(partitionsKey));
      }
    }

    #endregion Partitions



    #region Queries

    const string queriesKey = "Queries";

    public OfflineDomain Query(OfflineQuery query)
    {
      createQueries();

      _queries.Add(query);

      return this;
    }

    public IOrdered<OfflineQuery> Queries()
    {
      return _queries ?? OrderedHelper<OfflineQuery>.Empty;
    }

    public OfflineDomain RemoveQuery(OfflineQuery query)
    {
      _queries?.Remove(query);

      return this;
    }

    private void createQueries()
    {
      if (_queries == null)
      {
        _queries = new PropertiedCollection<OfflineQuery>(Properties.New(queriesKey));
      }
    }

    #endregion Queries

    #endregion Methods



    #region Constructors

    public OfflineDomain() : base("OfflineDomain") { }
    public OfflineDomain(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // Each field becomes null when its key is missing, so wrappers built from an earlier
      // property set are dropped.
      _apps       = Properties.Properties(appsKay)?.ToPropertiedCollection<OfflineApp>();
      _partitions = Properties.Properties(partitionsKey)?.ToPropertiedCollection<OfflineDomainPartition>();
      _queries    = Properties.Properties(queriesKey)?.ToPropertiedCollection<OfflineQuery>();
    }

    #endregion Propertied
  }
}
