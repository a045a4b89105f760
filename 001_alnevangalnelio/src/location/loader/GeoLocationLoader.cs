/*
 * Converts GeoLocation objects to and from XML elements named GeoLocation, copying latitude,
 * longitude and type as strings. LocationController uses it both to send a location as a command
 * parameter and to read GeoLocations results.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.location.loader
{
  public class GeoLocationLoader : LoaderBase<GeoLocation>
  {
    public GeoLocationLoader()
      : base("GeoLocation", "GeoLocations")
    { }

    protected override void createFromXml(XElement geoLocationXml, GeoLocation geoLocation)
    {
      geoLocation.Latitude = geoLocationXml.GetString("Latitude");
      geoLocation.Longitude = geoLocationXml.GetString("Longitude");
      geoLocation.Type = geoLocationXml.GetString("Type");
    }

    protected override void createXml(GeoLocation geoLocation, XElement geoLocationXml)
    {
      geoLocationXml.SetValue("Latitude", geoLocation.Latitude);
      geoLocationXml.SetValue("Longitude", geoLocation.Longitude);
      geoLocationXml.SetValue("Type", geoLocation.Type);
    }

    /// <summary>
    /// Maps each direct GeoLocation child through the base CreateFromXml; a container without such
    /// children gives an empty list.
    /// </summary>
    public List<GeoLocation> CreateListFromXml(XElement geoLocationsXml)
    {
      return geoLocationsXml.Elements("GeoLocation").Select(CreateFromXml).ToList();
    }

    /// <summary>
    /// Produces the GeoLocations container shape that CreateListFromXml reads back.
    /// </summary>
    public XElement CreateXmlFromList(List<GeoLocation> geoLocations)
    {
      var geoLocationsXml = new XElement("GeoLocations");

      foreach (var geoLocation in geoLocations)
        geoLocationsXml.Add(CreateXml(geoLocation));

      return geoLocationsXml;
    }
  }
}
