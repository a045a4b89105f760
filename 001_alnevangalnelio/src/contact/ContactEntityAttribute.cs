/*
 * Contact attribute names as const strings, each value equal to its member name. Many of the same
 * texts, such as FirstName, LastName, EmailAddress and PersonId, are also defined in ContactXml.
 * The two classes are independent, so a change to one is not reflected in the other.
 */
namespace alnevan.galnelio.contact
{
  public static class ContactEntityAttribute
  {
    public const string Company = "Company";
    public const string CommunityEntity = "CommunityEntity";
    public const string Direct = "Direct";
    public const string EmailAddress = "EmailAddress";
    public const string Facebook = "Facebook";
    public const string Fax = "Fax";
    public const string FirstName = "FirstName";
    public const string IsEmployee = "IsEmployee";
    public const string IsDomainAdmin = "IsDomainAdmin";
    public const string LastName = "LastName";
    public const string LinkedIn = "LinkedIn";
    public const string MiddleName = "MiddleName";
    public const string Mobile = "Mobile";
    public const string Office = "Office";
    public const string PersonId = "PersonId";
    public const string Prefix = "Prefix";
    public const string ProfilePhoto = "ProfilePhoto";
    public const string SourceDomainId = "SourceDomainId";
    public const string Suffix = "Suffix";
    public const string Title = "Title";
    public const string Twitter = "Twitter";
    /// <summary>
    /// ContactCompanyLabel and CompanyContactLabel are distinct values built from the same words in
    /// reverse order.
    /// </summary>
    public const string ContactCompanyLabel = "ContactCompanyLabel";
    public const string CompanyContactLabel = "CompanyContactLabel";
    public const string AccountInvitationSentDateTime = "AccountInvitationSentDateTime";
    public const string ActivationDateTime = "ActivationDateTime";

    /// <summary>
    /// Three generic text slots and three generic lookup slots, numbered 1 to 3; nothing here ties
    /// a slot to a particular meaning.
    /// </summary>
    public const string CustomText1 = "CustomText1";
    public const string CustomText2 = "CustomText2";
    public const string CustomText3 = "CustomText3";
    public const string CustomLookup1 = "CustomLookup1";
    public const string CustomLookup2 = "CustomLookup2";
    public const string CustomLookup3 = "CustomLookup3";

    public const string CustomContact = "CustomContact";

    public const string IsPublished = "IsPublished";

    public const string IsDomainUser = "IsDomainUser";
  }
}
