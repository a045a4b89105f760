/*
 * Container for three location lists: countries, states or provinces, and counties or regions.
 * Each list is held as a typed collection over its own sub-collection. Each adder creates its
 * collection on first use, and the getters return a shared empty list until then. onPropertiesSet
 * rebuilds all three collections from stored properties.
 */
using System.Collections.Generic;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
  public class LocationData : Propertied
  {
    /// <summary>
    /// Each field stays null until an item of that kind is added or loaded.
    /// </summary>
    private CountryCollection _countries;
    private StateProvinceCollection _statesProvinces;
    private CountyRegionCollection _countiesRegions;

    public LocationData() : base(Names.LocationData)
    {
    }

    public LocationData(PropertyCollection properties) : base(properties)
    {
    }

    public IEnumerable<Country> Countries()
    {
      // The as-cast gives both sides of ?? the same type, IEnumerable of Country.
      return _countries ?? OrderedHelper<Country>.Empty as IEnumerable<Country>;
    }

    public LocationData Country(Country country)
    {
      if (_countries == null)
      {
        // Created under the "Countries" key, the same key onPropertiesSet reads back.
        _countries = new CountryCollection(Properties.New(Names.Countries));
        }
        _countries.Add(country);
        return this;
    }

    public IEnumerable<StateProvince> StatesProvinces()
    {
      return _statesProvinces ?? OrderedHelper<StateProvince>.Empty as IEnumerable<StateProvince>;
    }

    public LocationData StateProvince(StateProvince stateProvince)
    {
      if (_statesProvinces == null)
      {
        _statesProvinces = new StateProvinceCollection(Properties.New(Names.StatesProvinces));
      }
      _statesProvinces.Add(stateProvince);
      return this;
    }

    public IEnumerable<CountyRegion> CountiesRegions()
    {
      return _countiesRegions ?? OrderedHelper<CountyRegion>.Empty as IEnumerable<CountyRegion>;
    }

    public LocationData CountyRegion(CountyRegion countyRegion)
    {
      if (_countiesRegions == null)
      {
        _countiesRegions = new CountyRegionCollection(Properties.New(Names.CountiesRegions));
      }
      _countiesRegions.Add(countyRegion);
      return this;
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      // Each list is rebuilt only when its key is present; a missing key leaves that field as it
      // was.
      var countriesProperties = Properties.Properties(Names.Countries);
      if (countriesProperties != null)
      {
        _countries = new CountryCollection(countriesProperties);
      }
      var statesProvincesProperties = Properties.Properties(Names.StatesProvinces);
      if (statesProvincesProperties != null)
      {
        _statesProvinces = new StateProvinceCollection(statesProvincesProperties);
      }
      var countiesRegionsProperties = Properties.Properties(Names.CountiesRegions);
      if (countiesRegionsProperties != null)
      {
        _countiesRegions = new CountyRegionCollection(countiesRegionsProperties);
      }
    }

    private static class Names
    {
      public const string Countries = "Countries";
      public const string StatesProvinces = "StatesProvinces";
      public const string CountiesRegions = "CountiesRegions";
      public const string LocationData = "LocationData";
    }
  }
}
