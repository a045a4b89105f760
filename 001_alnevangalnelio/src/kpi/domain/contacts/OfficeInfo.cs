/*
 * Flat office record with an address and contact numbers, built empty or copied from an Office.
 * The copying constructor reads the address through null-conditional access, so an office without
 * an address yields null for every address property. It also fans two source fields out to pairs
 * of properties: StateProvince fills both State and Province, and CountyRegion fills both Region
 * and County. CompanyId is left at 0 here; CompanyInfo sets it when it builds a primary office.
 */
using alnevan.galnelio.company;

namespace alnevan.galnelio.kpi.domain.contacts
{
    public class OfficeInfo
    {
        public long Id { get; set; }
        public long CompanyId { get; set; }
        public string Name { get; set; }

        public string CountryCode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Locality { get; set; }
        public string Region { get; set; }
        public string Province { get; set; }
        public string Town { get; set; }
        public string County { get; set; }
        public string PostalCode { get; set; }
        
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Alternate { get; set; }
        public string Fax { get; set; }

        public OfficeInfo()
        {

        }

        public OfficeInfo(Office office)
        {
            // office and its Key are dereferenced without a null check; only Address is guarded.
            Id = office.Key.Id;
            Name = office.Name;

            CountryCode = office.Address?.CountryCode;
            AddressLine1 = office.Address?.Address1;
            AddressLine2 = office.Address?.Address2;
            City = office.Address?.City;
            State = office.Address?.StateProvince;
            Province = office.Address?.StateProvince;
            Locality = office.Address?.Locality;
            Region = office.Address?.CountyRegion;
            County = office.Address?.CountyRegion;
            Town = office.Address?.Town;
            PostalCode = office.Address?.PostalCode;

            Email = office.OfficeEmail;
            Phone = office.PrimaryPhone;
            Alternate = office.AlternatePhone;
            Fax = office.Fax;
        }
    }
}
