/*
 * Fixed catalogue of supported cultures, created once in the static constructor.
 * FormattingCultures exposes the full list, while Cultures returns a filtered copy without
 * formatting-only entries. GetNearestSupportedCultureCode maps an arbitrary code onto one of those
 * display cultures, falling back to "en".
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.culture
{
    public class CultureOption
    {
        public const string DefaultCultureCode = "en";
        public const string GreatBritainCultureCode = "en-GB";
        public static readonly CultureOption DefaultCulture;

        private static readonly List<CultureOption> _cultures;

        public static List<CultureOption> Cultures
        {
            get
            {
                // Filtered into a new list on every read, which drops "en-GB", the one entry built
                // as formatting-only.
                return _cultures.Where(x => x.UsedForFormattingOnly == false).ToList();
            }
        }

        public static List<CultureOption> FormattingCultures
        {
            get
            {
                // Returns the internal list itself, not a copy.
                return _cultures;
            }
        }

        public string CultureCode { get; private set; }

        public string CultureName { get; private set; }

        public bool UsedForFormattingOnly { get; private set; }

        public bool IsNull
        {
            get { return Equals(null); }
        }

        static CultureOption()
        {
            _cultures = new List<CultureOption>
            {
                new CultureOption(DefaultCultureCode, "English"),
                new CultureOption(GreatBritainCultureCode, "English-UK", true),
                new CultureOption("zh-CN", "简体中文"),
                new CultureOption("de-DE", "Deutsch"),
                new CultureOption("es", "Español"),
                new CultureOption("fr", "Français"),
                new CultureOption("ja", "日本語"),
                new CultureOption("pl-PL", "Polski"),
                new CultureOption("pt-BR", "Português (Brasil)"),
                new CultureOption("ru-RU", "Pусский")
            };

            // Picks the "en" entry; SingleOrDefault would throw if two entries matched ignoring
            // case.
            DefaultCulture = _cultures.SingleOrDefault(o => o.CultureCode.ToLower() == DefaultCultureCode.ToLower());
        }

        private CultureOption(in string cultureCode, 
                                in string cultureName, 
                                in bool usedForFormattingOnly = false)
        {
            CultureCode = cultureCode;
            CultureName = cultureName;
            UsedForFormattingOnly = usedForFormattingOnly;
        }

        public static bool ContainsCultureCode(string cultureCode)
        {
            // Case-insensitive, and checks the full list, so "EN-gb" counts as contained even
            // though Cultures excludes it.
            return _cultures.Any(x => x.CultureCode.ToLower() == cultureCode.ToLower());
        }

        public static string GetNearestSupportedCultureCode(string cultureCode)
        {
            // Only display cultures are candidates; an exact, case-sensitive key match returns the
            // input unchanged.
            var culturesDictionary = Cultures.ToDictionary(c => c.CultureCode, c => c.CultureName);
            string indexedCultureCode = cultureCode;

            if (culturesDictionary != null && culturesDictionary.Count > 0 && !culturesDictionary.ContainsKey(cultureCode))
            {
                bool cultureCodeFound = false;

                foreach (var key in culturesDictionary.Keys)
                {
                    // A case-sensitive substring test. "fr-CA" contains "fr" and becomes "fr", and
                    // "en-GB" contains "en" and becomes "en". "de-AT" matches no key, because
                    // "de-DE" is not a substring of it, so it falls back to "en".
                    if (cultureCode.Contains(key))
                    {
                        indexedCultureCode = key;
                        cultureCodeFound = true;
                        break;
                    }
                }

                // If can't find code for the supported culture then use default culture code
                if (!cultureCodeFound)
                {
                    indexedCultureCode = DefaultCultureCode;
                }
            }

            return indexedCultureCode;
        }
    }
}
