/*
 * Top level of the offline setup: an ordered list of OfflineDomain objects kept as a lazily
 * created PropertiedCollection over nested properties under domainsKey. Domain adds and
 * RemoveDomain removes. onPropertiesSet rebuilds the cache from the store when properties are
 * attached.
 */
using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.offline
{
  public class OfflineConfiguration : Propertied
  {
    #region Properties

    private PropertiedCollection<OfflineDomain> _domains;

    #endregion Properties



    #region Methods

    #region Domains

    const string domainsKey = "Domains";

    public OfflineConfiguration Domain(OfflineDomain domain)
    {
      // The collection is created on the first add, since createDomains is the only place
      // Properties.New is called for domainsKey.
      createDomains();

      _domains.Add(domain);

      return this;
    }

    public IOrdered<OfflineDomain> Domains()
    {
      return _domains ?? OrderedHelper<OfflineDomain>.Empty;
    }

    public OfflineConfiguration RemoveDomain(OfflineDomain domain)
    {
      _domains?.Remove(domain);

      return this;
    }

    private void createDomains()
    {
      if (_domains == null)
      {
        _domains = new PropertiedCollection<OfflineDomain>(Properties.New(domainsKey));
      }
    }

    #endregion Domains

    #endregion Methods



    #region Constructors

    public OfflineConfiguration() : base("OfflineConfiguration") { }
    public OfflineConfiguration(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // Yields null when no Domains entry exists, so Domains() falls back to the shared empty
      // list.
      _domains = Properties.Properties(domainsKey)?.ToPropertiedCollection<OfflineDomain>();
    }

    #endregion Propertied
  }
}
