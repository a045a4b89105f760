/*
 * Reads a JSON token as a nullable DateTime. It takes a native date token directly; otherwise it
 * tries JSON deserialization of the token's text, then DateTime.TryParse of that text, and returns
 * null only when both fail.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.utility
{
    public static class JTokenExtensions
    {
        public static Nullable<DateTime> ToNullableDateTime( this JToken token)
        {
            // https://stackoverflow.com/a/36126406/463785

            Nullable<DateTime> converted = null;

            if (token.Type == JTokenType.Date)
            {
                converted = token.Value<DateTime?>();
            }
            else
            {
                try
                {
                    // Only JsonReaderException falls through to the TryParse fallback; any other
                    // exception from deserialization propagates to the caller.
                    converted = JsonConvert.DeserializeObject<DateTime>(token.ToString());
                }
                catch (JsonReaderException)
                {
                    if (DateTime.TryParse(token.ToString(), out DateTime others))
                    {
                        converted = others;
                    }
                }
            }

            return converted;
        }
    }
}
