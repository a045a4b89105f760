/*
 * Represents typed values that are substituted for named tokens: a date, a time or a plain string.
 * Each subclass renders itself as text for a set of culture codes and clones itself. It also
 * writes itself to an XML element whose tag (Date, Time or String) names its type and whose Name
 * attribute carries the token name. The static CreateFromXml reads such an element back by
 * switching on that tag. The date and time classes each keep their own static cache of CultureInfo
 * objects, keyed by culture code.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Xml.Linq;
using alnevan.galnelio.culture;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.token
{
    public abstract class TokenValue
    {
        public abstract string ToString(in CultureCodes cultureCodes);
        public abstract TokenValue Copy();
        public abstract XElement CreateXml(string name);
        public static TokenValue CreateFromXml(XElement xElement, out string name)
        {
            name = xElement.GetString("Name");
            switch (xElement.Name.LocalName)
            {
                case "Date":
                    return new TokenValueDate() { Value = xElement.GetDateTime("Value") };
                case "Time":
                    return new TokenValueTime() { Value = xElement.GetDateTime("Value") };
                case "String":
                    return new TokenValueString() { Value = xElement.GetString("Value") };
                // Any tag other than the three that the subclasses' CreateXml methods write throws
                // NotImplementedException, so a new TokenValue subclass needs a case here before
                // it can be read back.
                default:
                    throw new NotImplementedException();
            }
        }
    }

    public class TokenValueDate : TokenValue
    {
        public DateTime Value { get; set; }

        //cache CultureInfo instances
        private static ConcurrentDictionary<string, CultureInfo> _cultureInfos = new ConcurrentDictionary<string, CultureInfo>();

        /// <summary>
        /// Builds a CultureInfo only on the first request for a code and reuses it after that. If
        /// two threads miss at once, each may build one, and the indexer keeps whichever is stored
        /// last. An unknown code makes the CultureInfo constructor throw CultureNotFoundException,
        /// and a null code makes the dictionary throw ArgumentNullException.
        /// </summary>
        private static CultureInfo getCultureInfo(string cultureCode)
        {
            if (!_cultureInfos.TryGetValue(cultureCode, out var cultureInfo))
            {
                cultureInfo = new CultureInfo(cultureCode);
                _cultureInfos[cultureCode] = cultureInfo;
            }
            return cultureInfo;
        }

        public override string ToString(in CultureCodes cultureCodes)
        {
            var cultureInfo = getCultureInfo(cultureCodes.FormattingCultureCode);

            // Formats with the formatting culture's short date pattern, so order and separators
            // follow that culture: en-US gives month/day/year with slashes, and de-DE gives
            // day.month.year with dots.
            return Value.ToString(cultureInfo.DateTimeFormat.ShortDatePattern, cultureInfo);
        }

        public override TokenValue Copy()
        {
            return new TokenValueDate() { Value = this.Value };
        }
        
        public override XElement CreateXml(string name)
        {
            var x = new XElement("Date");
            x.SetAttributeValue("Name", name);
            x.SetValue("Value", this.Value);
            return x;
        }

        public static TokenValueDate Create(DateTime dateTime)
        {
            return new TokenValueDate() { Value = dateTime };
        }
    }

    public class TokenValueString : TokenValue
    {
        public string Value { get; set; }

        /// <summary>
        /// Returns Value unchanged and ignores the culture codes, so a null Value renders as null.
        /// </summary>
        public override string ToString(in CultureCodes cultureCodes)
        {
            return this.Value;
        }

        public override TokenValue Copy()
        {
            return new TokenValueString() { Value = this.Value };
        }

        public override XElement CreateXml(string name)
        {
            var x = new XElement("String");
            x.SetAttributeValue("Name", name);
            x.SetValue("Value", this.Value);
            return x;
        }

        public static TokenValueString Create(string value)
        {
            // Only this factory passes the text through UseFullNewLineEndings; Copy and
            // CreateFromXml set Value directly.
            return new TokenValueString() { Value = value.UseFullNewLineEndings() };
        }
    }

    public class TokenValueTime : TokenValue
    {
        public DateTime Value { get; set; }

        //cache CultureInfo instances
        private static ConcurrentDictionary<string, CultureInfo> _cultureInfos = new ConcurrentDictionary<string, CultureInfo>();

        private static CultureInfo getCultureInfo(string cultureCode)
        {
            if (!_cultureInfos.TryGetValue(cultureCode, out var cultureInfo))
            {
                cultureInfo = new CultureInfo(cultureCode);
                _cultureInfos[cultureCode] = cultureInfo;
            }
            return cultureInfo;
        }

        public override string ToString(in CultureCodes cultureCodes)
        {
            var cultureInfo = getCultureInfo(cultureCodes.FormattingCultureCode);

            // Uses the short time pattern, so the culture decides between a 12-hour and a 24-hour
            // clock; the date part of Value does not appear.
            return Value.ToString(cultureInfo.DateTimeFormat.ShortTimePattern, cultureInfo);
        }

        public override TokenValue Copy()
        {
            return new TokenValueTime() { Value = this.Value };
        }

        public override XElement CreateXml(string name)
        {
            var x = new XElement("Time");
            x.SetAttributeValue("Name", name);
            x.SetValue("Value", this.Value);
            return x;
        }

        public static TokenValueTime Create(DateTime dateTime)
        {
            return new TokenValueTime() { Value = dateTime };
        }
    }
}
