/*
 * Flat person record, built empty or from the contact model types. The ContactHeader constructor
 * copies names, social handles, phone numbers, title and custom fields one for one, mapping
 * EmailAddress to Email. Prefix is not copied and stays null. The Contact constructor runs the
 * header copy first and then sets CompanyId and OfficeId from the loaded company and office. Those
 * two values replace whatever the header step produced.
 */
using alnevan.galnelio.contact;

namespace alnevan.galnelio.kpi.domain.contacts
{
    public class ContactInfo
    {
        public long Id { get; set; }
        public long OfficeId { get; set; }
        public long CompanyId { get; set; }

        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string Prefix { get; set; }
        public string Email { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string LinkedIn { get; set; }
        public string Mobile { get; set; }
        public string Direct { get; set; }
        public string Title { get; set; }
        public string CustomText1 { get; set; }
        public string CustomText2 { get; set; }
        public string CustomText3 { get; set; }
        public string CustomLookup1 { get; set; }
        public string CustomLookup2 { get; set; }
        public string CustomLookup3 { get; set; }
        public string Fax { get; set; }

        public ContactInfo()
        {

        }


        /// <summary>
        /// OfficeId is left at 0 by this constructor; only the Contact constructor sets it.
        /// </summary>
        public ContactInfo(ContactHeader contactHeader)
        {
            Id = contactHeader.Key.Id;
            FirstName = contactHeader.FirstName;
            MiddleName = contactHeader.MiddleName;
            LastName = contactHeader.LastName;
            Suffix = contactHeader.Suffix;
            Email = contactHeader.EmailAddress;
            Facebook = contactHeader.Facebook;
            Twitter = contactHeader.Twitter;
            LinkedIn = contactHeader.LinkedIn;
            Mobile = contactHeader.Mobile;
            Direct = contactHeader.Direct;
            Fax = contactHeader.Fax;
            Title = contactHeader.Title;
            CustomText1 = contactHeader.CustomText1;
            CustomText2 = contactHeader.CustomText2;
            CustomText3 = contactHeader.CustomText3;
            CustomLookup1 = contactHeader.CustomLookup1;
            CustomLookup2 = contactHeader.CustomLookup2;
            CustomLookup3 = contactHeader.CustomLookup3;

            // CompanyId is still 0 here, so it takes CompanyKey's id, or 0 when the header has no
            // company key.
            CompanyId = CompanyId == 0 ? contactHeader.CompanyKey?.Id ?? 0 : CompanyId;
        }

        /// <summary>
        /// The cast binds the call to the ContactHeader constructor rather than to this one.
        /// </summary>
        public ContactInfo(Contact contact) : this(contact as ContactHeader)
        {
            // This assignment is unconditional. Example: a contact whose CompanyKey has id 4 but
            // whose Company is null gets 4 from the header step, and then 0 here.
            CompanyId = contact.Company?.Key.Id ?? 0;
            OfficeId = contact.Office?.Key.Id ?? 0;
        }
    }
}
