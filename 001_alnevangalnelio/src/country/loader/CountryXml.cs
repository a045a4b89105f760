/*
 * Two country name constants, CountryCode and Label.
 */
namespace alnevan.galnelio.country.loader
{
  public static class CountryXml
  {
    public const string CountryCode = "CountryCode";
    public const string Label = "Label";
  }
}
