/*
 * County region names; CountryCode, StateProvinceCode and Label repeat the texts of CountryXml and
 * StateProvinceXml.
 */
namespace alnevan.galnelio.country.loader
{
  public static class CountyRegionXml
  {
    public const string CountryCode = "CountryCode";
    public const string CountyRegionCode = "CountyRegionCode";
    public const string StateProvinceCode = "StateProvinceCode";
    public const string Label = "Label";
  }
}
