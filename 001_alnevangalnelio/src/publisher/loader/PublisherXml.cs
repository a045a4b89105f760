/*
 * XML names for publisher data: identity and description, contact email and phone with separate
 * technical ones, and address parts from the street lines to the country. CountryCode and Country
 * are separate names, and each value equals its member name, so the XML spelling follows the
 * member names exactly.
 */
namespace alnevan.galnelio.publisher.loader
{
    public static class PublisherXml
    {
        public const string Id = "Id";
        public const string Name = "Name";
        public const string Label = "Label";
        public const string Contact = "Contact";
        public const string Address = "Address";
        public const string Description = "Description";
        public const string Key = "Key";
        public const string Email = "Email";
        public const string Phone = "Phone";
        public const string TechnicalEmail = "TechnicalEmail";
        public const string TechnicalPhone = "TechnicalPhone";
        public const string Street1 = "Street1";
        public const string Street2 = "Street2";
        public const string City = "City";
        public const string StateProvince = "StateProvince";
        public const string PostalCode = "PostalCode";
        public const string CountryCode = "CountryCode";
        public const string Country = "Country";
    }
}
