/*
 * Holds a company's flat profile fields (contact and social links, legal and vendor identifiers,
 * custom text and lookup slots, vendor flags) on top of CommunityEntity, and is the base that
 * Company extends. The copy constructor copies most of these fields but gives the copy a new key.
 * DBNo, IsDomainCompany and PrimaryOfficeKey are not copied, so a copy holds their defaults.
 */
using alnevan.galnelio.community;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.company
{
    public class CompanyHeader : CommunityEntity
    {
        public string CompanyEmail { get; set; }
        public string CompanyOverview { get; set; }
        public string CompanyEntryType { get; set; }
        public string CustomText1 { get; set; }
        public string CustomText2 { get; set; }
        public string CustomText3 { get; set; }
        public string CustomLookup1 { get; set; }
        public string CustomLookup2 { get; set; }
        public string CustomLookup3 { get; set; }
        public string Facebook { get; set; }
        public string GovernmentId { get; set; }
        public string DBNo { get; set; }
        public bool IsDomainCompany { get; set; }
        public string LegalName { get; set; }
        public string LinkedIn { get; set; }
        public string MinorityStatus { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public bool IsPreferredVendor { get; set; }
        public bool IsPrequalified { get; set; }
        public string Twitter { get; set; }
        public string VendorNumber { get; set; }
        public string Website { get; set; }
        public EntityKey Key { get; set; }
        public EntityKey PrimaryOfficeKey { get; set; }

        /// <summary>
        /// Empty means no key or a key Id below 1; Id 0 counts as empty.
        /// </summary>
        public bool IsEmpty { get { return Key == null || Key.Id < 1; } }

        public CompanyHeader() : this(null) { }

        /// <summary>
        /// The source goes to the CommunityEntity base first; the key is then replaced before the
        /// null check, so even a header built from null has a non-null key.
        /// </summary>
        public CompanyHeader(CompanyHeader company) : base(company)
        {
            Key = new EntityKey();

            if (company == null) { return; }

            this.CompanyEmail = company.CompanyEmail;
            this.CompanyEntryType = company.CompanyEntryType;
            this.CompanyOverview = company.CompanyOverview;
            this.CustomText1 = company.CustomText1;
            this.CustomText2 = company.CustomText2;
            this.CustomText3 = company.CustomText3;
            this.CustomLookup1 = company.CustomLookup1;
            this.CustomLookup2 = company.CustomLookup2;
            this.CustomLookup3 = company.CustomLookup3;
            this.Facebook = company.Facebook;
            this.GovernmentId = company.GovernmentId;
            this.IsPreferredVendor = company.IsPreferredVendor;
            this.IsPrequalified = company.IsPrequalified;
            this.LegalName = company.LegalName;
            this.LinkedIn = company.LinkedIn;
            this.MinorityStatus = company.MinorityStatus;
            this.Name = company.Name;
            this.Notes = company.Notes;
            this.Twitter = company.Twitter;
            this.VendorNumber = company.VendorNumber;
            this.Website = company.Website;
        }
    }
}
