using System.Collections.Concurrent;
using alnevan.galnelio.account;

namespace alnevan.galnelio.culture
{
    ///<summary>
    /// Pair of culture codes used for display and formatting, cached per combination
    ///</summary>
    public class CultureCodes
    {
        /// <summary>
        /// Instances are shared per code pair and never evicted, so one object exists per distinct
        /// combination for the life of the process.
        /// </summary>
        private static readonly ConcurrentDictionary<string, CultureCodes> _codes = new ConcurrentDictionary<string, CultureCodes>();

        public string CultureCode { get; }
        public string FormattingCultureCode { get; }

        /// <summary>
        /// Initializes a new instance of the CultureCodes class.
        /// </summary>
        ///<param name="cultureCode">The culture code</param>
        ///<param name="formattingCultureCode">The culture code used for formatting</param>
        private CultureCodes(in string cultureCode, 
            in string formattingCultureCode)
        {
            CultureCode = cultureCode;
            FormattingCultureCode = formattingCultureCode;
        }

        public static CultureCodes GetCultureCodes(string cultureCode, string formattingCultureCode)
        {
            var cacheKey = getCacheKey(cultureCode, formattingCultureCode);
            
            // GetOrAdd can run the factory more than once under contention, but only one instance
            // is stored and returned. This is harmless because the instances are immutable.
            return _codes.GetOrAdd(cacheKey, key => new CultureCodes(cultureCode, formattingCultureCode));
        }

        public static CultureCodes GetCultureCodes(Account account)
        {
            return GetCultureCodes(account.DefaultCultureCode, account.DefaultFormattingCultureCode);
        }

        private static string getCacheKey(in string cultureCode, in string formattingCultureCode)
        {
            // Joined with ';', so "en" with "en-GB" gives "en;en-GB". A null code becomes empty,
            // making null and "" share a key.
            return $"{cultureCode};{formattingCultureCode}";
        }
    }
}
