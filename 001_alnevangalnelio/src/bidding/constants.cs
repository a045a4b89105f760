/*
 * Gathers string constants that name the bidding entities and their attributes, so code that reads
 * bid solicitations, interested parties and bid companies by name shares one spelling. Each class
 * holds a nested static Names class. Entity names carry a dotted prefix, while attribute names are
 * bare.
 */
namespace alnevan.galnelio.bidding
{
    public class BiddingEntities
    {
        public static class Names
        {
            /// <summary>
            /// Entity names are fully qualified as a shared prefix, a dot, then the entity name.
            /// The attribute names in the classes below carry no such prefix.
            /// </summary>
            public const string BidSolicitation = "alnevan_AEC_BidSolicitations.BidSolicitation";
            public const string InterestedParty = "alnevan_AEC_BidSolicitations.InterestedParty";
            public const string BidCompany = "alnevan_AEC_BidSolicitations.BidCompany";
        }
    }

    /// <summary>
    /// Attribute names for the BidSolicitation entity. Each value is spelled the same as its
    /// constant's identifier.
    /// </summary>
    public class BidSolicitationEntityAttributes
    {
        public static class Names
        {
            public const string BidAnnouncementFile = "BidAnnouncementFile";
            public const string PublishPublicBid = "PublishPublicBid";
            public const string InterestedParties = "InterestedParties";
            public const string BidManager = "BidManager";

            public const string BidCompanies = "BidCompanies";
        }
    }

    /// <summary>
    /// Attribute names for the InterestedParty entity. The values match their identifiers, as in
    /// the class above.
    /// </summary>
    public class InterestedPartyEntityAttributes
    {
        public static class Names
        {
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string CompanyName = "CompanyName";
            public const string EmailAddress = "EmailAddress";
            public const string ConvertedDate = "ConvertedDate";
            public const string CreatedDate = "CreatedDate";
            public const string EmailValidation = "EmailValidation";
        }
    }

    /// <summary>
    /// Attribute names for the BidCompany entity. As elsewhere in this file, each value repeats its
    /// identifier.
    /// </summary>
    public class BidCompanyEntityAttributes
    {
        public static class Names
        {
            public const string Company = "Company";
            public const string Contact = "Contact";
            public const string SentDateTime = "SentDateTime";
            public const string WorkflowStatus = "WorkflowStatus";
            public const string Response = "Response";
            public const string ResponseDateTime = "ResponseDateTime";
            public const string TotalBid = "TotalBid";
            public const string Awarded = "Awarded";
            public const string MinReqAcknowledged = "MinReqAcknowledged";
            public const string ResponseNotes = "ResponseNotes";
        }
    }
}
