/*
 * Splits a query string into a key/value dictionary, using '&' between pairs and '=' between a key
 * and its value.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.web
{
    public static class HttpHelper
    {
        /// <summary>
        /// For "?a=1&amp;&amp;b&amp;a=2" the leading '?' is dropped, the empty segment is skipped,
        /// b maps to an empty string and the later a overwrites the first, giving a=2 and b="".
        /// </summary>
        public static IDictionary<string, string> ParseQueryString(string queryString)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(queryString))
            {
                return result;
            }

            if (queryString.StartsWith("?"))
            {
                queryString = queryString.Substring(1);
            }

            var pairs = queryString.Split('&');
            foreach (var pair in pairs)
            {
                if (string.IsNullOrEmpty(pair))
                    continue;
                var kvp = pair.Split('=');
                var key = kvp[0];
                var value = kvp.Length > 1 ? kvp[1] : string.Empty;
                result[key] = value;
            }

            return result;
        }
    }
}
