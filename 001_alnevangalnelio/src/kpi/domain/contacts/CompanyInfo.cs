/*
 * Flat company record used by the contact client, built empty or from the company model types. The
 * CompanyHeader constructor copies the header's fields one for one and renames several of them,
 * such as CompanyEmail to Email, DBNo to DunsNumber and IsPrequalified to Prequalified. From the
 * primary office it records only the id. The Company constructor runs the header copy first. When
 * the company has a loaded primary office, it then adds an OfficeInfo built from that office and
 * ties the office back to the company's id.
 */
using alnevan.galnelio.company;

namespace alnevan.galnelio.kpi.domain.contacts
{
    public class CompanyInfo
    {
        public long Id { get; set; }

        public string Name { get; set; }
        public string LegalName { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string LinkedIn { get; set; }
        public string Notes { get; set; }

        public string VendorNumber { get; set; }
        public string Type { get; set; }
        public string GovernmentId { get; set; }
        public string DunsNumber { get; set; }
        public bool? Prequalified { get; set; }
        public bool? PreferredVendor { get; set; }
        public string Overview { get; set; }
        
        public string CustomText1 { get; set; }
        public string CustomText2 { get; set; }
        public string CustomText3 { get; set; }

        public string CustomLookup1 { get; set; }
        public string CustomLookup2 { get; set; }
        public string CustomLookup3 { get; set; }

        public OfficeInfo PrimaryOffice { get; set; }
        public long PrimaryOfficeId { get; set; }


        public CompanyInfo()
        {

        }


        /// <summary>
        /// Dereferences companyHeader and its Key without a null check; Id comes from the key.
        /// </summary>
        public CompanyInfo(CompanyHeader companyHeader)
        {
            Id = companyHeader.Key.Id;
            Name = companyHeader.Name;
            LegalName = companyHeader.LegalName;
            Email = companyHeader.CompanyEmail;
            Website = companyHeader.Website;
            Facebook = companyHeader.Facebook;
            Twitter = companyHeader.Twitter;
            LinkedIn = companyHeader.LinkedIn;
            Notes = companyHeader.Notes;
            VendorNumber = companyHeader.VendorNumber;
            Type = companyHeader.CompanyEntryType;
            GovernmentId = companyHeader.GovernmentId;
            DunsNumber = companyHeader.DBNo;
            Prequalified = companyHeader.IsPrequalified;
            PreferredVendor = companyHeader.IsPreferredVendor;
            Overview = companyHeader.CompanyOverview;
            CustomText1 = companyHeader.CustomText1;
            CustomText2 = companyHeader.CustomText2;
            CustomText3 = companyHeader.CustomText3;
            CustomLookup1 = companyHeader.CustomLookup1;
            CustomLookup2 = companyHeader.CustomLookup2;
            CustomLookup3 = companyHeader.CustomLookup3;

            // At this point PrimaryOfficeId is still 0, so it takes PrimaryOfficeKey's id, or 0
            // when the header has no such key.
            PrimaryOfficeId = PrimaryOfficeId == 0 ? companyHeader.PrimaryOfficeKey?.Id ?? 0 : PrimaryOfficeId;
        }

        /// <summary>
        /// The cast makes the call bind to the CompanyHeader constructor rather than to this one.
        /// All header fields are therefore copied before the office step below.
        /// </summary>
        public CompanyInfo(Company company) : this(company as CompanyHeader)
        {
            // With no loaded office, PrimaryOffice stays null and PrimaryOfficeId keeps the value
            // taken from the header's key.
            if (company.PrimaryOffice != null)
            {
                PrimaryOffice = new OfficeInfo(company.PrimaryOffice);
                PrimaryOfficeId = PrimaryOffice.Id;
                // OfficeInfo's constructor leaves CompanyId at 0, so it is filled in here from the
                // company's key.
                PrimaryOffice.CompanyId = company.Key.Id;
            }
        }
    }
}
