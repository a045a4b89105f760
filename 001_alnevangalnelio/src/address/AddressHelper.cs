/*
 * Moves addresses between Address objects and entity records, and looks up localized country
 * names. All four converters use the same 13 field names, taken by nameof from Address properties,
 * so the names written by GetEntityFromAddress and SetEntityFromAddress match those read by the
 * two Get methods. Country names come from a Countries.xml resource embedded in this assembly. It
 * is parsed once, on first use, into a map from culture code to country code to label that every
 * later lookup shares.
 */
using alnevan.galnelio.culture;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace alnevan.galnelio.address
{
    public static class AddressHelper
    {
        public const string CountryCodeGB = "GB";

        /// <summary>
        /// Lazy with isThreadSafe true: createCountryLabels runs once even when first calls arrive
        /// concurrently, and any exception it throws is cached and rethrown on every later access.
        /// </summary>
        private static Lazy<Dictionary<string, Dictionary<string, string>>> _countryLabels = new Lazy<Dictionary<string, Dictionary<string, string>>>(createCountryLabels, true);

        /// <summary>
        /// Creates a new entity typed "alnevan_Address.Address" carrying the address key. Field
        /// names come from nameof, so renaming an Address property also renames the stored field.
        /// </summary>
        public static Entity GetEntityFromAddress(Address address)
        {
            Entity addressEntity = new Entity("alnevan_Address.Address", address.Key);
            addressEntity.SetValueText(nameof(address.Address1), address.Address1);
            addressEntity.SetValueText(nameof(address.Address2), address.Address2);
            addressEntity.SetValueText(nameof(address.City), address.City);
            addressEntity.SetValueText(nameof(address.Country), address.Country);
            addressEntity.SetValueText(nameof(address.CountryCode), address.CountryCode);
            addressEntity.SetValueText(nameof(address.CountyRegion), address.CountyRegion);
            addressEntity.SetValueText(nameof(address.CountyRegionCode), address.CountyRegionCode);
            addressEntity.SetValueText(nameof(address.Full), address.Full);
            addressEntity.SetValueText(nameof(address.PostalCode), address.PostalCode);
            addressEntity.SetValueText(nameof(address.StateProvince), address.StateProvince);
            addressEntity.SetValueText(nameof(address.StateProvinceCode), address.StateProvinceCode);
            addressEntity.SetValueText(nameof(address.Town), address.Town);
            addressEntity.SetValueText(nameof(address.Locality), address.Locality);
            return addressEntity;
        }

        /// <summary>
        /// Overwrites the same 13 fields on an existing entity; its key and type are left as they
        /// are.
        /// </summary>
        public static void SetEntityFromAddress(Entity addressEntity, Address address)
        {
            addressEntity.SetValueText(nameof(address.Address1), address.Address1);
            addressEntity.SetValueText(nameof(address.Address2), address.Address2);
            addressEntity.SetValueText(nameof(address.City), address.City);
            addressEntity.SetValueText(nameof(address.Country), address.Country);
            addressEntity.SetValueText(nameof(address.CountryCode), address.CountryCode);
            addressEntity.SetValueText(nameof(address.CountyRegion), address.CountyRegion);
            addressEntity.SetValueText(nameof(address.CountyRegionCode), address.CountyRegionCode);
            addressEntity.SetValueText(nameof(address.Full), address.Full);
            addressEntity.SetValueText(nameof(address.PostalCode), address.PostalCode);
            addressEntity.SetValueText(nameof(address.StateProvince), address.StateProvince);
            addressEntity.SetValueText(nameof(address.StateProvinceCode), address.StateProvinceCode);
            addressEntity.SetValueText(nameof(address.Town), address.Town);
            addressEntity.SetValueText(nameof(address.Locality), address.Locality);
        }

        /// <summary>
        /// The key comes from the entity, and each field is read under the same name that the
        /// setters write.
        /// </summary>
        public static Address GetAddressFromEntity(Entity entity)
        {
            return new Address
            {
                Key = entity.Key,
                Address1 = entity.GetValueText(nameof(Address.Address1)),
                Address2 = entity.GetValueText(nameof(Address.Address2)),
                City = entity.GetValueText(nameof(Address.City)),
                Country = entity.GetValueText(nameof(Address.Country)),
                CountryCode = entity.GetValueText(nameof(Address.CountryCode)),
                CountyRegion = entity.GetValueText(nameof(Address.CountyRegion)),
                CountyRegionCode = entity.GetValueText(nameof(Address.CountyRegionCode)),
                Full = entity.GetValueText(nameof(Address.Full)),
                PostalCode = entity.GetValueText(nameof(Address.PostalCode)),
                StateProvince = entity.GetValueText(nameof(Address.StateProvince)),
                StateProvinceCode = entity.GetValueText(nameof(Address.StateProvinceCode)),
                Town = entity.GetValueText(nameof(Address.Town)),
                Locality = entity.GetValueText(nameof(Address.Locality)),
            };
        }

        /// <summary>
        /// Same mapping from raw EntityData, with the key built by passing the whole EntityData to
        /// the EntityKey constructor.
        /// </summary>
        public static Address GetAddressFromEntityData(EntityData entityData)
        {
            return new Address
            {
                Key = new EntityKey(entityData),
                Address1 = entityData.String(nameof(Address.Address1)),
                Address2 = entityData.String(nameof(Address.Address2)),
                City = entityData.String(nameof(Address.City)),
                Country = entityData.String(nameof(Address.Country)),
                CountryCode = entityData.String(nameof(Address.CountryCode)),
                CountyRegion = entityData.String(nameof(Address.CountyRegion)),
                CountyRegionCode = entityData.String(nameof(Address.CountyRegionCode)),
                Full = entityData.String(nameof(Address.Full)),
                PostalCode = entityData.String(nameof(Address.PostalCode)),
                StateProvince = entityData.String(nameof(Address.StateProvince)),
                StateProvinceCode = entityData.String(nameof(Address.StateProvinceCode)),
                Town = entityData.String(nameof(Address.Town)),
                Locality = entityData.String(nameof(Address.Locality)),
            };
        }

        /// <summary>
        /// A null or empty code returns an empty string without loading the resource. A null or
        /// unknown culture falls back to "en"; for example, ("GB", "xx") reads the "en" table. A
        /// code missing from the chosen table, or a missing "en" table, throws
        /// KeyNotFoundException.
        /// </summary>
        public static string GetCountryNameFromCode(string code, string cultureCode)
        {
            if (string.IsNullOrEmpty(code))
                return "";

            cultureCode = cultureCode ?? "en";
            if (!_countryLabels.Value.ContainsKey(cultureCode))
                cultureCode = "en";

            return _countryLabels.Value[cultureCode][code];
        }

        /// <summary>
        /// Builds the map behind _countryLabels: CultureLoader loads each Culture element, and its
        /// Labels are copied into a plain dictionary stored under the culture's code.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> createCountryLabels()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Resolves to the namespace plus the file name, here
            // alnevan.galnelio.address.Countries.xml, so the resource must stay embedded under
            // that name.
            string resourceName = typeof(AddressHelper).Namespace + ".Countries.xml";
            var countryLabels = new Dictionary<string, Dictionary<string, string>>();

            // GetManifestResourceStream returns null for a missing resource, which makes the
            // StreamReader constructor throw ArgumentNullException; through the Lazy, that failure
            // then repeats on every lookup.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                var doc = reader.ReadToEnd();
                CultureLoader loader = new CultureLoader();

                // Descendants matches Culture elements at any depth, not only the direct children
                // of the root.
                foreach (var localeXml in XDocument.Parse(doc).Descendants("Culture"))
                {
                    Culture culture = loader.CreateFromXml(localeXml);
                    var labels = new Dictionary<string, string>();

                    foreach (var kvp in culture.Labels)
                    {
                        // Only the inner Value of each label is kept, so the stored entry is a
                        // plain string.
                        labels.Add(kvp.Key, kvp.Value.Value);
                    }

                    // Add throws ArgumentException if two Culture elements share a code, which
                    // fails the whole load.
                    countryLabels.Add(culture.Code, labels);
                }
            }

            return countryLabels;
        }
    }
}
