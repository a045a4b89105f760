/*
 * Contact-related names as const strings, each equal to its member name and grouped around
 * Contacts, Company and Contact. Their texts overlap with ContactEntityAttribute, but the two
 * classes are independent.
 */
namespace alnevan.galnelio.contact.loader
{
  public static class ContactXml
  {
    public const string Contacts = "Contacts";

    /// <summary>
    /// Company, CompanyKey and CompanyName are three separate values; CompanyName is also the value
    /// of ConfigurationXml.NotificationCompanyName.
    /// </summary>
    public const string Company = "Company";
    public const string CompanyKey = "CompanyKey";
    public const string CompanyName = "CompanyName";

    public const string Contact = "Contact";

    public const string ContactCompanyLabel = "ContactCompanyLabel";
    public const string CompanyContactLabel = "CompanyContactLabel";
    public const string EmailAddress = "EmailAddress";
    public const string FirstName = "FirstName";    
    public const string Groups = "Groups";
    public const string IsPublished = "IsPublished";
    public const string Key = "Key";
    public const string LastName = "LastName";
    public const string MiddleName = "MiddleName";
    public const string ProfilePhoto = "ProfilePhoto";
    public const string PersonId = "PersonId";
    public const string Suffix = "Suffix";
    public const string Title = "Title";
    public const string AccountInvitationSentDateTime = "AccountInvitationSentDateTime";
    public const string ActivationDateTime = "ActivationDateTime";
  }
}
