/*
 * Carries a bidder's contact details and the domain and entity ids, and converts to and from
 * URL-encoded text through SerializationHelper.
 */
using alnevan.galnelio.utility;

namespace alnevan.galnelio.bidding

{
	public class PublicBidNotification
	{
		/// <summary>
		/// Field-name strings, each matching the name of a property below.
		/// </summary>
		public static class Names
		{
			public const string FirstName = "FirstName";
			public const string LastName = "LastName";
			public const string CompanyName = "CompanyName";
			public const string Email = "Email";

			public const string DomainId = "DomainId";
			public const string EntityId = "EntityId";
		}

		public long DomainId { get; set; }
		public long EntityId { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string CompanyName { get; set; }
		public string Email { get; set; }

		/// <summary>
		/// Inverse of ToString: rebuilds an instance from the URL-encoded text that ToString
		/// produces.
		/// </summary>
		public static PublicBidNotification Parse(string data)
		{
			return SerializationHelper.DeserializeFromUrlEncoded<PublicBidNotification>(data);
		}

		public override string ToString()
		{
			return SerializationHelper.SerializeToUrlEncoded(this);
		}
	}
}
