/*
 * Maps Address objects to and from XML for LoaderBase, which receives the element names "Address"
 * and "Addresses". Reading and writing cover the same 13 fields in the same order. Each field is
 * stored under an element named after its property, the same names AddressHelper uses for entity
 * fields, so a field added here should be added in both directions and in AddressHelper.
 */
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.address.loader
{
    public class AddressLoader : LoaderBase<Address>
    {
        public AddressLoader() : base("Address", "Addresses")
        {
        }

        /// <summary>
        /// Fills an Address passed in by the caller rather than creating one; Key is not read in
        /// this method.
        /// </summary>
        protected override void createFromXml(XElement addressXml, Address address)
        {
            address.Address1 = addressXml.GetString("Address1");
            address.Address2 = addressXml.GetString("Address2");
            address.City = addressXml.GetString("City");
            address.Country = addressXml.GetString("Country");
            address.CountryCode = addressXml.GetString("CountryCode");
            address.CountyRegion = addressXml.GetString("CountyRegion");
            address.CountyRegionCode = addressXml.GetString("CountyRegionCode");
            address.Full = addressXml.GetString("Full");
            address.PostalCode = addressXml.GetString("PostalCode");
            address.StateProvince = addressXml.GetString("StateProvince");
            address.StateProvinceCode = addressXml.GetString("StateProvinceCode");
            address.Town = addressXml.GetString("Town");
            address.Locality = addressXml.GetString("Locality");
        }

        /// <summary>
        /// Writes each field as a child value of addressXml, mirroring createFromXml name for name;
        /// Key is not written in this method.
        /// </summary>
        protected override void createXml(Address address, XElement addressXml)
        {
            addressXml.SetValue("Address1", address.Address1);
            addressXml.SetValue("Address2", address.Address2);
            addressXml.SetValue("City", address.City);
            addressXml.SetValue("Country", address.Country);
            addressXml.SetValue("CountryCode", address.CountryCode);
            addressXml.SetValue("CountyRegion", address.CountyRegion);
            addressXml.SetValue("CountyRegionCode", address.CountyRegionCode);
            addressXml.SetValue("Full", address.Full);
            addressXml.SetValue("PostalCode", address.PostalCode);
            addressXml.SetValue("StateProvince", address.StateProvince);
            addressXml.SetValue("StateProvinceCode", address.StateProvinceCode);
            addressXml.SetValue("Town", address.Town);
            addressXml.SetValue("Locality", address.Locality);
        }
    }
}
