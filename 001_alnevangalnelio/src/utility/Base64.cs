using System;
using System.Text;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Base64 forms of bytes, of UTF-8 text and of Guids.
    /// </summary>
    public static class Base64
    {
        public static string Encode(byte[] bytes)
        {
            return bytes == null ? null : Convert.ToBase64String(bytes);
        }

        public static byte[] Decode(string text)
        {
            return string.IsNullOrEmpty(text) ? null : Convert.FromBase64String(text);
        }

        public static string EncodeString(string text)
        {
            return text == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string DecodeString(string text)
        {
            return text == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }

        /// <summary>The 22 characters of a Guid's Base64 form, made safe for URLs ('-' and '_' for '+' and '/').</summary>
        public static string EncodeToShortGuid(Guid guid)
        {
            return Convert.ToBase64String(guid.ToByteArray()).Replace('+', '-').Replace('/', '_').Substring(0, 22);
        }
    }
}
