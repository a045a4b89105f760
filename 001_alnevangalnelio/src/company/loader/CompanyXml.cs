/*
 * Element names for company XML; Key and CommunityKey are distinct identifiers.
 */
namespace alnevan.galnelio.company.loader
{
	public static class CompanyXml
	{
		public const string Key = "Key";
		public const string CommunityKey = "CommunityKey";
		public const string Company = "Company";
		public const string Name = "Name";
		public const string IsDomainCompany = "IsDomainCompany";
	}
}
