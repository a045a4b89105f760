/*
 * Community error codes in the 4000 range: 4000 is general, and 4001 to 4008 are specific link,
 * lookup and company failures. Values are explicit, so members can be reordered freely.
 */
namespace alnevan.galnelio.community
{
	public static class CommunityErrorCode
	{
		public const int CommunityErrorGeneral  = 4000;

		public const int UnableToLinkCompaniesMissingParm = 4001;
		public const int UnableToLinkCompanies = 4002;
		public const int UnableToUnLinkCompanies = 4003;
		public const int UnableToRemoveDomainCompany = 4004;
		public const int UnableToGetLinkedCommunityEntity = 4005;
		public const int UnableToGetLinkedDomainEntity = 4006;
		public const int UnableToRemoveInitialCompany = 4007;
		public const int UnableToAddCompany = 4008;
    }
}
