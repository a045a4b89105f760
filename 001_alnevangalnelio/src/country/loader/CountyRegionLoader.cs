/*
 * Maps CountyRegion objects to and from XML elements named CountyRegion through the LoaderBase
 * template. The base creates the empty object or element and then calls the two overrides here,
 * which copy the country, state or province, and county or region codes and the label. The two
 * list methods unwrap or build a CountiesRegions container.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.location;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.country.loader
{
  public class CountyRegionLoader : LoaderBase<CountyRegion>
  {
    public CountyRegionLoader()
      : base("CountyRegion", "CountiesRegions")
    { }

    /// <summary>
    /// Called by LoaderBase.CreateFromXml after createNew has made an empty CountyRegion; each
    /// property is read from the child value of the same name.
    /// </summary>
    protected override void createFromXml(XElement countyRegionXml, CountyRegion countyRegion)
    {
      countyRegion.CountryCode = countyRegionXml.GetString("CountryCode");
      countyRegion.StateProvinceCode = countyRegionXml.GetString("StateProvinceCode");
      countyRegion.CountyRegionCode = countyRegionXml.GetString("CountyRegionCode");
      countyRegion.Label = countyRegionXml.GetString("Label");
    }

    /// <summary>
    /// Writes under the same names that createFromXml reads, so a CountyRegion written here reads
    /// back with the same four values.
    /// </summary>
    protected override void createXml(CountyRegion countyRegion, XElement countyRegionXml)
    {
      countyRegionXml.SetValue("CountryCode", countyRegion.CountryCode);
      countyRegionXml.SetValue("StateProvinceCode", countyRegion.StateProvinceCode);
      countyRegionXml.SetValue("CountyRegionCode", countyRegion.CountyRegionCode);
      countyRegionXml.SetValue("Label", countyRegion.Label);
    }

    /// <summary>
    /// Takes only direct CountyRegion children of the given element; a container with none yields
    /// an empty list.
    /// </summary>
    public List<CountyRegion> CreateListFromXml(System.Xml.Linq.XElement countiesRegionsXml)
    {
      return countiesRegionsXml.Elements("CountyRegion").Select(CreateFromXml).ToList();
    }

    public System.Xml.Linq.XElement CreateXmlFromList(List<CountyRegion> countiesRegions)
    {
      var countiesRegionsXml = new XElement("CountiesRegions");

      foreach(var countyRegion in countiesRegions)
        countiesRegionsXml.Add(CreateXml(countyRegion));

      return countiesRegionsXml;
    }
  }
}
