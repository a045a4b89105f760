/*
 * Collection of CountyRegion entries named "CountiesRegions". Its factory wraps each stored entry
 * as a CountyRegion whatever its PropertyName is.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
  public class CountyRegionCollection : PropertiedCollection<CountyRegion>
  {
    public CountyRegionCollection() : base(Names.CountiesRegions, createCountyRegion)
    {
    }

    public CountyRegionCollection(PropertyCollection properties) :
      base(properties, createCountyRegion)
    {
    }

    private static CountyRegion createCountyRegion(PropertyCollection properties)
    {
      return new CountyRegion(properties);
    }

    private static class Names
    {
      public const string CountiesRegions = "CountiesRegions";
    }
  }
}
