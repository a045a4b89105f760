/*
 * Address field names as static readonly strings, read at run time. Each value equals its member
 * name, and Addresses is the only plural.
 */
namespace alnevan.galnelio.location.loader
{
  public static class AddressXml
  {
    public static readonly string Address1 = "Address1";
    public static readonly string Address2 = "Address2";
    public static readonly string Addresses = "Addresses";
    public static readonly string City = "City";
    public static readonly string Country = "Country";
    public static readonly string CountryCode = "CountryCode";
    public static readonly string PostalCode = "PostalCode";
    public static readonly string StateProvince = "StateProvince";
    public static readonly string StateProvinceCode = "StateProvinceCode";
  }
}
