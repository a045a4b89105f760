/*
 * CountyRegion stores a country code, a state or province code, a county region code, a label and
 * a resource key as string entries in its inherited Properties store. Each value has a
 * parameterless getter that reads it and a fluent setter that writes it and returns this for
 * chaining. The three codes together form the identity used by Equals and GetHashCode. Label and
 * ResourceKey never affect equality.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class CountyRegion : Propertied
    {
        /// <summary>
        /// Keys into the property store; CountyRegion is also the name passed to the base
        /// constructor for an empty instance.
        /// </summary>
        private static class Names
        {
            // Params
            public const string CountryCode = "CountryCode";
            public const string CountyRegion = "CountyRegion";
            public const string CountyRegionCode = "CountyRegionCode";

            // items
            public const string Label = "Label";
            public const string ResourceKey = "ResourceKey";
            public const string StateProvinceCode = "StateProvinceCode";
        }

        public string CountryCode()
        {
            return Properties.String(Names.CountryCode);
        }

        public CountyRegion CountryCode(string countryCode)
        {
            Properties.String(Names.CountryCode, countryCode);

            return this;
        }

        public string StateProvinceCode()
        {
            return Properties.String(Names.StateProvinceCode);
        }

        public CountyRegion StateProvinceCode(string stateProvinceCode)
        {
            Properties.String(Names.StateProvinceCode, stateProvinceCode);

            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public CountyRegion Label(string label)
        {
            Properties.String(Names.Label, label);

            return this;
        }

        public string CountyRegionCode()
        {
            return Properties.String(Names.CountyRegionCode);
        }

        public CountyRegion CountyRegionCode(string countyRegionCode)
        {
            Properties.String(Names.CountyRegionCode, countyRegionCode);

            return this;
        }

        public string ResourceKey()
        {
            return Properties.String(Names.ResourceKey);
        }

        public CountyRegion ResourceKey(string resourceKey)
        {
            Properties.String(Names.ResourceKey, resourceKey);

            return this;
        }

        public CountyRegion() : base(Names.CountyRegion)
        {
        }

        public CountyRegion(PropertyCollection properties) : base(properties)
        {
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CountyRegion))
            {
                return false;
            }
            CountyRegion countyRegion = (CountyRegion)obj;
            // All three codes must match by ordinal string ==, with null matching null. For
            // example, two regions with country "US", state "WA" and county "King" are equal even
            // if their labels differ.
            return countyRegion != null && (this.CountryCode() == countyRegion.CountryCode() && this.StateProvinceCode() == countyRegion.StateProvinceCode() && this.CountyRegionCode() == countyRegion.CountyRegionCode());
        }

        public override int GetHashCode()
        {
            // Each factor comes from one of the fields compared in Equals, with null treated as
            // empty, so equal regions always produce equal products.
            return (this.CountryCode() ?? string.Empty).GetHashCode() * (this.StateProvinceCode() ?? string.Empty).GetHashCode() * (this.CountyRegionCode() ?? string.Empty).GetHashCode();
        }
    }
}
