/*
 * Converts between Publisher objects and a Publisher XML element. It reads the four top-level
 * fields directly from the element and the contact and address fields from optional Contact and
 * Address child elements. CreateXml writes the same element names that CreateFromXml reads, under
 * the same parents, so the two methods form a pair.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.publisher.loader
{
    public class PublisherLoader
    {
        /// <summary>
        /// The root element's name is not checked, so any element with the expected children is
        /// accepted.
        /// </summary>
        public Publisher CreateFromXml(XElement publisherXml)
        {
            Publisher publisher = new Publisher
            {
                Name = publisherXml.GetString("Name"),
                Label = publisherXml.GetString("Label"),
                Key = publisherXml.GetString("Key"),
                Description = publisherXml.GetString("Description")
            };

            // When Contact is absent, the four contact properties keep their default of null. The
            // same holds for Address below.
            XElement contactXml = publisherXml.Element("Contact");
            if (contactXml != null)
            {
                publisher.ContactEmail = contactXml.GetString("Email");
                publisher.ContactPhone = contactXml.GetString("Phone");
                publisher.ContactTechnicalEmail = contactXml.GetString("TechnicalEmail");
                publisher.ContactTechnicalPhone = contactXml.GetString("TechnicalPhone");
            }


            XElement addressXml = publisherXml.Element("Address");
            if (addressXml != null)
            {
                publisher.AddressStreet1 = addressXml.GetString("Street1");
                publisher.AddressStreet2 = addressXml.GetString("Street2");
                publisher.AddressCity = addressXml.GetString("City");
                publisher.AddressStateProvince = addressXml.GetString("StateProvince");
                publisher.AddressPostalCode = addressXml.GetString("PostalCode");
                publisher.AddressCountryCode = addressXml.GetString("CountryCode");
                publisher.AddressCountry = addressXml.GetString("Country");
            }

            return publisher;
        }

        /// <summary>
        /// Contact and Address are always added, whichever of their fields are set, while the
        /// reader also accepts XML in which they are absent.
        /// </summary>
        public XElement CreateXml(Publisher publisher)
        {
            XElement publisherXml = new XElement("Publisher");

            publisherXml.SetValue("Name", publisher.Name);
            publisherXml.SetValue("Label", publisher.Label);
            publisherXml.SetValue("Key", publisher.Key);
            publisherXml.SetValue("Description", publisher.Description);

            XElement contactXml = new XElement("Contact");
            contactXml.SetValue("Email", publisher.ContactEmail);
            contactXml.SetValue("Phone", publisher.ContactPhone);
            contactXml.SetValue("TechnicalEmail", publisher.ContactTechnicalEmail);
            contactXml.SetValue("TechnicalPhone", publisher.ContactTechnicalPhone);
            publisherXml.Add(contactXml);

            XElement addressXml = new XElement("Address");
            addressXml.SetValue("Street1", publisher.AddressStreet1);
            addressXml.SetValue("Street2", publisher.AddressStreet2);
            addressXml.SetValue("City", publisher.AddressCity);
            addressXml.SetValue("StateProvince", publisher.AddressStateProvince);
            addressXml.SetValue("PostalCode", publisher.AddressPostalCode);
            addressXml.SetValue("CountryCode", publisher.AddressCountryCode);
            addressXml.SetValue("Country", publisher.AddressCountry);
            publisherXml.Add(addressXml);


            return publisherXml;
        }
    }
}
