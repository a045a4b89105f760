/*
 * Layout fields explicitly numbered 0 to 6, with Default as 0.
 */
namespace alnevan.galnelio.culture
{
  public enum LayoutField
  {
    Default = 0,
    Prefix = 1,
    FirstName = 2,
    MiddleName = 3,
    LastName = 4,
    Suffix = 5,
    Title = 6
  }
}
