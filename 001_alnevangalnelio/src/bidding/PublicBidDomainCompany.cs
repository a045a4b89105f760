/*
 * Plain holder for a company's name together with its domain and community keys.
 */
namespace alnevan.galnelio.bidding
{
	public class PublicBidDomainCompany
	{
		public string Name { get; set; }

		public string DomainKey { get; set; }

		public string CommunityKey { get; set; }
	}
}
