/*
 * Country keeps a country code, a display label and a resource key as string entries in its
 * inherited Properties store. Parameterless getters read them, and fluent setters write them and
 * return the same instance for chaining. Equality and hashing read only the country code.
 * CountryCollection turns each nested property collection into a Country through the createCountry
 * factory it passes to its base constructor.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class Country : Propertied
    {
        /// <summary>
        /// Keys into the property store; Country is also the name handed to the base constructor
        /// when a Country is created empty.
        /// </summary>
        private static class Names
        {
            // Params
            public const string Country = "Country";

            // items
            public const string CountryCode = "CountryCode";
            public const string Label = "Label";
            public const string ResourceKey = "ResourceKey";
        }

        public string CountryCode()
        {
            return Properties.String(Names.CountryCode);
        }

        public Country CountryCode(string countryCode)
        {
            Properties.String(Names.CountryCode, countryCode);

            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public Country Label(string label)
        {
            Properties.String(Names.Label, label);

            return this;
        }

        public string ResourceKey()
        {
            return Properties.String(Names.ResourceKey);
        }

        public Country ResourceKey(string resourceKey)
        {
            Properties.String(Names.ResourceKey, resourceKey);

            return this;
        }

        public Country() : base(Names.Country)
        {
        }

        public Country(PropertyCollection properties) : base(properties)
        {
        }

        public override bool Equals(object obj)
        {
            // A null obj fails the is test, so it returns false here.
            if (!(obj is Country))
            {
                return false;
            }
            Country country = (Country)obj;
            // Label and resource key are ignored, so two countries with the same code but
            // different labels are equal; two countries with no code are also equal, because null
            // == null is true for strings.
            return this.CountryCode() == country?.CountryCode();
        }

        public override int GetHashCode()
        {
            // A null code hashes as the empty string, so instances that are equal by code always
            // get the same hash.
            return (this.CountryCode() ?? string.Empty).GetHashCode();
        }
    }

    public class CountryCollection : PropertiedCollection<Country>
    {
        private static class Names
        {
            public const string Countries = "Countries";

        }

        public CountryCollection() : base(Names.Countries, createCountry)
        {
        }

        public CountryCollection(PropertyCollection properties) : base(properties, createCountry)
        {
        }

        private static Country createCountry(PropertyCollection properties)
        {
            return new Country(properties);
        }
    }
}
