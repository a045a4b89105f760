/*
 * Holds a publisher's name, label, key, description, two contact pairs and a postal address as
 * flat string properties. Each property is a DataMember of a DataContract, so data-contract
 * serializers include all of them. PublisherLoader maps the same fields to and from nested Contact
 * and Address XML elements. None of the setters checks its value.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.publisher
{
    [DataContract]
    public class Publisher
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string ContactEmail { get; set; }

        [DataMember]
        public string ContactPhone { get; set; }

        [DataMember]
        public string ContactTechnicalEmail { get; set; }

        [DataMember]
        public string ContactTechnicalPhone { get; set; }

        [DataMember]
        public string AddressStreet1 { get; set;}

        [DataMember]
        public string AddressStreet2 { get; set; }

        [DataMember]
        public string AddressCity { get; set; }

        [DataMember]
        public string AddressStateProvince { get; set; }

        [DataMember]
        public string AddressPostalCode { get; set; }

        [DataMember]
        public string AddressCountryCode { get; set; }

        [DataMember]
        public string AddressCountry { get; set; }

    }
}
