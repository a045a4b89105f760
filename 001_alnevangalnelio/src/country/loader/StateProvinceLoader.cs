/*
 * Converts StateProvince objects to and from XML through the LoaderBase template. The base builds
 * the empty object or element, and the overrides here copy country code, state or province code
 * and label by child name. The list methods handle a StatesProvinces container.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.location;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.country.loader
{
  public class StateProvinceLoader : LoaderBase<StateProvince>
  {
    public StateProvinceLoader()
      : base("StateProvince", "StatesProvinces")
    {}

    protected override void createFromXml(XElement stateProvinceXml, StateProvince stateProvince)
    {
      stateProvince.CountryCode = stateProvinceXml.GetString("CountryCode");
      stateProvince.StateProvinceCode = stateProvinceXml.GetString("StateProvinceCode");
      stateProvince.Label = stateProvinceXml.GetString("Label");
    }

    /// <summary>
    /// Writes under the same names that createFromXml reads, so an object written here reads back
    /// with the same three values.
    /// </summary>
    protected override void createXml(StateProvince stateProvince, XElement stateProvinceXml)
    {
      stateProvinceXml.SetValue("CountryCode", stateProvince.CountryCode);
      stateProvinceXml.SetValue("StateProvinceCode", stateProvince.StateProvinceCode);
      stateProvinceXml.SetValue("Label", stateProvince.Label);
    }

    public List<StateProvince> CreateListFromXml(XElement statesProvincesXml)
    {
      return statesProvincesXml.Elements("StateProvince").Select(CreateFromXml).ToList();
    }

    /// <summary>
    /// Each item becomes a StateProvince element through the base CreateXml; an empty list gives an
    /// empty StatesProvinces element.
    /// </summary>
    public XElement CreateXmlFromList(List<StateProvince> statesProvinces)
    {
      var statesProvincesXml = new XElement("StatesProvinces");

      foreach(var stateProvince in statesProvinces)
        statesProvincesXml.Add(CreateXml(stateProvince));

      return statesProvincesXml;
    }
  }
}
