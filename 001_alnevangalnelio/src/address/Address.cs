/*
 * Holds a postal address's fields together with an entity key. A copy constructor duplicates
 * another address, and IsEqualTo compares two addresses by value. The copy constructor chains to
 * the parameterless one, so every address starts with a Key.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.address
{
    /// <summary>
    /// A postal address, stored as an "alnevan_Address.Address" entity under the same field names.
    /// </summary>
    public class Address
    {
        public Address()
        {
            // A fresh key here means Key is not null right after construction, even when the copy
            // constructor returns early on a null source.
            Key = new EntityKey();
        }

        /// <summary>
        /// Copies the fields of another address; a null source leaves a new empty address.
        /// </summary>
        public Address(Address address) : this()
        {
            if (address == null)
            {
                return;
            }

            // A new EntityKey is built from the source's key, so the two addresses do not hold the
            // same key object.
            Key = new EntityKey(address.Key);
            Address1 = address.Address1;
            Address2 = address.Address2;
            City = address.City;
            Country = address.Country;
            CountryCode = address.CountryCode;
            CountyRegion = address.CountyRegion;
            CountyRegionCode = address.CountyRegionCode;
            // Full is copied as stored, not rebuilt from the other fields, so it matches them only
            // as well as the source's did.
            Full = address.Full;
            PostalCode = address.PostalCode;
            StateProvince = address.StateProvince;
            StateProvinceCode = address.StateProvinceCode;
            Town = address.Town;
            Locality = address.Locality;
        }

        public EntityKey Key { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string CountyRegion { get; set; }
        public string CountyRegionCode { get; set; }
        public string Full { get; set; }
        public string PostalCode { get; set; }
        public string StateProvince { get; set; }
        public string StateProvinceCode { get; set; }
        public string Town { get; set; }
        public string Locality { get; set; }

        /// <summary>
        /// Compares the address fields only; keys are ignored, so a copy equals its source.
        /// </summary>
        public bool IsEqualTo(Address compareAddress)
        {
            // Fields compare with string ==, which is ordinal and case-sensitive, so "Main St" and
            // "main st" differ. A null field matches only null, not an empty string. A null
            // argument gives false before any field is read.
            return compareAddress != null &&
                Address1 == compareAddress.Address1 &&
                Address2 == compareAddress.Address2 &&
                City == compareAddress.City &&
                Country == compareAddress.Country &&
                CountryCode == compareAddress.CountryCode &&
                CountyRegion == compareAddress.CountyRegion &&
                CountyRegionCode == compareAddress.CountyRegionCode &&
                Full == compareAddress.Full &&
                PostalCode == compareAddress.PostalCode &&
                StateProvince == compareAddress.StateProvince &&
                StateProvinceCode == compareAddress.StateProvinceCode &&
                Town == compareAddress.Town &&
                Locality == compareAddress.Locality;
        }
    }
}
