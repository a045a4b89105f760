/*
 * Maps culture codes to address field orders. The static constructor builds one default layout and
 * one Japanese layout per Japanese code, and Get answers by exact key, falling back to the
 * default. Each call hands out a shared instance, so setting IsReverseOrder or
 * AreStateCityReversed on a result changes it for every later caller.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.culture
{
    public static class AddressLayoutLookup
    {
        /// <summary>
        /// Keys use the default case-sensitive comparer, so "JA-jp" misses and yields the default
        /// layout.
        /// </summary>
        private static Dictionary<string, AddressLayout> _AddressLayoutLookUpByCultureCode = new Dictionary<string, AddressLayout>();

        private static AddressLayout _defaultAddressLayout;

        static AddressLayoutLookup()
        {
            // Built once; its CultureCode stays "en-US" whatever code is later requested.
            _defaultAddressLayout = createDefaultAddressLayout();

            var japaneseCultures = new List<string>
            {
                "ja",
                "ja-JP",
            };

            foreach (string japaneseCulture in japaneseCultures)
            {
                // A separate layout is built for each code, so each carries its own CultureCode;
                // Add would throw if a code were listed twice.
                AddressLayout japaneseLayout = createJapaneseAddressLayout(japaneseCulture);
                _AddressLayoutLookUpByCultureCode.Add(japaneseLayout.CultureCode, japaneseLayout);
            }
        }

        /// <summary>
        /// Returns the address layout defined for the provided culture code
        /// </summary>
        /// <param name="cultureCode">Culture code</param>
        /// <exception cref="ArgumentNullException">Null or empty culture code</exception>
        public static AddressLayout Get(string cultureCode)
        {
            if (string.IsNullOrEmpty(cultureCode))
            {
                throw new ArgumentNullException(nameof(cultureCode));
            }

            AddressLayout addressLayout = null;

            if (_AddressLayoutLookUpByCultureCode.TryGetValue(cultureCode, out addressLayout))
            {
                return addressLayout;
            }

            // Unknown codes land here, and so does "en-US" itself, since it is never added to the
            // dictionary.
            return _defaultAddressLayout;
        }

        /// <summary>
        /// Creates the address layout which is used as a last resort when no layout is defined
        /// for the requested culture code
        /// </summary>
        private static AddressLayout createDefaultAddressLayout()
        {
            string cultureCode = "en-US";

            // StateProvince at index 3 comes after Address1 at 0 and City at 2, so the constructor
            // sets both IsReverseOrder and AreStateCityReversed to false.
            var layoutOrder = new List<AddressLayoutField>()
            {
                AddressLayoutField.Address1,
                AddressLayoutField.Address2,
                AddressLayoutField.City,
                AddressLayoutField.StateProvince,
                AddressLayoutField.PostalCode,
                AddressLayoutField.Country
            };

            return new AddressLayout(layoutOrder, cultureCode);
        }

        private static AddressLayout createJapaneseAddressLayout(string cultureCode)
        {
            // StateProvince at index 2 precedes Address1 at 4 and City at 3, so both reversal
            // flags start true for these layouts.
            var layoutOrder = new List<AddressLayoutField>()
            {
                AddressLayoutField.Country,
                AddressLayoutField.PostalCode,
                AddressLayoutField.StateProvince,
                AddressLayoutField.City,
                AddressLayoutField.Address1,
                AddressLayoutField.Address2
            };

            return new AddressLayout(layoutOrder, cultureCode);
        }
    }
}
