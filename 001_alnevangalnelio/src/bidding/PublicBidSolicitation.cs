/*
 * Plain holder describing a publicly listed bid solicitation: ids, number, description, due date
 * and timezone, status, announcement download address, display order, document folder link, and
 * whether bidder information is requested.
 */
using System;

namespace alnevan.galnelio.bidding

{
	public class PublicBidSolicitation
	{
		/// <summary>
		/// Each constant equals the name of the property it labels; DomainId and EntityId have no
		/// entry.
		/// </summary>
		public static class Names
		{
			public const string Number = "Number";
			public const string Description = "Description";
			public const string PublishBidDueDate = "PublishBidDueDate";
			public const string BidDueDateTime = "BidDueDateTime";
			public const string DomainTimezone = "DomainTimezone";
			public const string PublicBidStatus = "PublicBidStatus";
			public const string AnouncementFileDownloadUri = "AnouncementFileDownloadUri";
			public const string Order = "Order";
			public const string RequestBidderInfo = "RequestBidderInfo";
			public const string AnonymousFolderLinkForBidDocuments = "AnonymousFolderLinkForBidDocuments";
		}

		public long DomainId { get; set; }
		public long EntityId { get; set; }
		public string Number { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// Controls whether the due date is published alongside the solicitation.
		/// </summary>
		public bool PublishBidDueDate { get; set; }
		/// <summary>
		/// No zone is attached to this DateTime; the domain's timezone travels separately as text
		/// in DomainTimezone.
		/// </summary>
		public DateTime BidDueDateTime { get; set; }
		public string DomainTimezone { get; set; }
		public string PublicBidStatus { get; set; }
		public string AnouncementFileDownloadUri { get; set; }
		public int Order { get; set; }
		public bool RequestBidderInfo { get; set; }
		public string AnonymousFolderLinkForBidDocuments { get; set; }
	}
}
