/*
 * Plain data holder for a domain profile: the composite key plus display labels for the profile,
 * the contact and the company. The copy constructor gives the new instance its own
 * DomainProfileKey instead of sharing the source's.
 */
using System.Diagnostics;

namespace alnevan.galnelio.domain
{
    [DebuggerDisplay("DomainKey={Key.DomainKey} Label={Label}")]
    public class DomainProfile
    {
        public DomainProfileKey Key { get; set; }
        public string Label { get; set; }
        public string ContactLabel { get; set; }
        public string ContactFirstName { get; set; }
        public string ContactLastName { get; set; }
        public string CompanyLabel { get; set; }
        public bool IsDefault { get; set; }

        public DomainProfile()
        {
        }

        public DomainProfile(DomainProfile domainProfile)
        {
            // If the source key is null, Key stays null in the copy.
            if (domainProfile.Key != null) Key = new DomainProfileKey(domainProfile.Key);
            Label = domainProfile.Label;
            ContactLabel = domainProfile.ContactLabel;
            CompanyLabel = domainProfile.CompanyLabel;
            ContactLastName = domainProfile.ContactLastName;
            ContactFirstName = domainProfile.ContactFirstName;
        }
    }
}
