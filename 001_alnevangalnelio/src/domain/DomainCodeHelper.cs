/*
 * Turns a domain key and numeric id into a short code, and recovers the id from that code.
 */
using JetBrains.Annotations;

namespace alnevan.galnelio.domain
{
    [PublicAPI]
    public static class DomainCodeHelper
    {
        public static string CreateDomainCode(string domainKey, long domainId)
        {
            // Example: key "x1" and id 255 give "xFF"; GetDomainId("xFF") returns 255. An empty
            // key throws.
            return domainKey[0] + domainId.ToString("X");
        }

        public static long GetDomainId(string domainCode)
        {
            return System.Convert.ToInt64(domainCode.Substring(1), 16);
        }
    }
}
