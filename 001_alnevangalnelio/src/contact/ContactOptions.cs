/*
 * Pairs an enum of contact choices with string constants; only the strings include
 * CurrentUserCompany.
 */
namespace alnevan.galnelio.contact
{
  public enum ContactOptionEnum
  {
    None=0,
    CurrentUser=1,
    SpecificUser=2
  }
  public static class ContactOptions
  {
    public const string CurrentUser = "CurrentUser";
    public const string SpecificUser = "SpecificUser";
    public const string CurrentUserCompany = "CurrentUserCompany";
  }
}
