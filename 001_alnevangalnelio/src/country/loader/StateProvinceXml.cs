/*
 * State province names, all three of which also appear in CountyRegionXml.
 */
namespace alnevan.galnelio.country.loader
{
  public static class StateProvinceXml
  {
    public const string CountryCode = "CountryCode";
    public const string StateProvinceCode = "StateProvinceCode";
    public const string Label = "Label";
  }
}
