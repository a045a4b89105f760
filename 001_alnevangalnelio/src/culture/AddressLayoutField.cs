/*
 * Address layout fields explicitly numbered 0 to 6, with Default as 0.
 */
namespace alnevan.galnelio.culture
{
  public enum AddressLayoutField
  {
    Default = 0,
    Country = 1,
    PostalCode = 2,
    StateProvince = 3,
    City = 4,
    Address1 = 5,
    Address2 = 6
  }
}
