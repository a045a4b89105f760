// Stand-in for the galnelio platform service: only what the requests of 001's services need.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace PlatformService
{
    /// <summary>
    /// The wrapping the client uses (ServiceHelper): a Request or Response element whose content is
    /// either inline or packed, gzip-compressed and Base64-encoded, in a Payload attribute.
    /// </summary>
    public static class Wire
    {
        public static XElement Unwrap(string wrapped)
        {
            var xml = XElement.Parse(wrapped);
            var payload = (string)xml.Attribute("Payload");
            if (!string.IsNullOrEmpty(payload))
            {
                using var input = new GZipStream(new MemoryStream(Convert.FromBase64String(payload)), CompressionMode.Decompress);
                using var reader = new StreamReader(input, Encoding.UTF8);
                var inner = XElement.Parse(reader.ReadToEnd());
                xml.SetAttributeValue("Payload", null);
                xml.Add(inner.Elements());
            }
            return xml;
        }

        public static string WrapResponse(XElement content, bool hasErrors, long milliseconds)
        {
            var response = new XElement("Response",
                new XAttribute("HasErrors", hasErrors),
                new XAttribute("T", milliseconds),
                new XAttribute("L", 0),
                content.Elements());
            return response.ToString(SaveOptions.DisableFormatting);
        }

        public static XElement Error(string caption, string detail)
        {
            return new XElement("Errors", new XElement("Error",
                new XAttribute("Type", "Error"),
                new XAttribute("Code", 0),
                new XAttribute("ErrorCode", 0),
                new XAttribute("Caption", caption),
                new XAttribute("Detail", detail)));
        }

        /// <summary>
        /// The XML a parameter carries: the client escapes XML values once more before it sends
        /// them (StringHelper.XmlEncode), so the text is unescaped before it is parsed. Null where
        /// the value is no XML element.
        /// </summary>
        public static XElement ParameterXml(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            var text = value.TrimStart();
            if (text.StartsWith("&lt;"))
            {
                text = text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
            }
            if (!text.StartsWith("<"))
            {
                return null;
            }
            try
            {
                return XElement.Parse(text);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }
    }
}
