using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.service;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// String helpers for the text that travels in requests: XML escaping, URL encoding and the
    /// Base64 form of packed (compressed) content.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>Escapes &amp;, &lt;, &gt;, " and ' so the text can stand in XML content or an attribute.</summary>
        public static string XmlEncode(this string text)
        {
            return SecurityElement.Escape(text);
        }

        public static string XmlDecode(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }

        public static string UrlEncode(this string text)
        {
            return WebUtility.UrlEncode(text);
        }

        /// <summary>Writes every line ending, "\n", "\r" or "\r\n", as "\r\n".</summary>
        public static string UseFullNewLineEndings(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
        }

        public static string UrlDecode(this string text)
        {
            return WebUtility.UrlDecode(text);
        }

        public static string NullIfEmpty(this string text)
        {
            return string.IsNullOrEmpty(text) ? null : text;
        }

        public static IEnumerable<string> WhereNotNullOrEmpty(IEnumerable<string> texts)
        {
            return texts.Where(t => !string.IsNullOrEmpty(t));
        }

        /// <summary>The Base64 text of packed bytes.</summary>
        public static string Encode(this byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        /// <summary>The bytes of Base64 text.</summary>
        public static byte[] Decode(this string text)
        {
            return Convert.FromBase64String(text);
        }

        /// <summary>Parses a wrapped request or response, unpacking its payload.</summary>
        public static XElement Unwrap(this string wrappedXml, out ServiceOptions serviceOptions)
        {
            return ServiceHelper.Unwrap(wrappedXml, out serviceOptions);
        }
    }
}
