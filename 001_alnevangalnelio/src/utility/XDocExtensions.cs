/*
 * Reads typed values out of LINQ to XML attributes and child elements and writes them back as
 * attributes, so objects can round-trip through XML without repeated null checks and parsing code.
 * Most readers take an optional default that is returned when the attribute or element is absent,
 * and every SetValue writer removes the attribute when the value equals its default, so a value
 * written with a given default reads back as that default from the missing attribute. Parsing is
 * split between the invariant culture (decimals, element doubles, dates first) and the current
 * culture (ints, longs, bytes, attribute doubles). Collections are written as a wrapper element
 * holding one child per item and read back by casting each descendant. The remaining helpers turn
 * an element into an XmlReader, an XmlElement or its inner markup.
 */
using alnevan.galnelio.common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.galnelio.utility
{
    public static class XDocExtensions
    {
        public static bool GetBool(this XAttribute attribute)
        {
            return GetBool(attribute, false);
        }
        /// <summary>
        /// defaultValue is returned only when the attribute is missing. A present attribute is
        /// parsed with bool.TryParse, which accepts "true" or "false" in any letter case with
        /// surrounding whitespace and writes false into value when the text is anything else.
        /// </summary>
        public static bool GetBool(this XAttribute attribute, bool defaultValue)
        {
            bool value = defaultValue;
            if (attribute != null)
            {
                bool.TryParse(attribute.Value, out value);
            }
            return value;
        }
        public static bool GetBool(this XElement element, XName attributeName)
        {
            return element.GetBool(attributeName, false);
        }
        public static bool GetBool(this XElement element, XName attributeName, bool defaultValue)
        {
            // Attribute returns null for a missing attribute, and the XAttribute overload above
            // turns that null into the default, so no null check is needed here.
            return element.Attribute(attributeName).GetBool(defaultValue);
        }

        /// <summary>
        /// Returns a DateTime representation of the passed element's attribute.
        /// </summary>
        /// <example>
        /// If the value of the "lastUpdated" attribute is "1/1/2010 5:21:00 AM" then GetDateTime(element, "lastUpdated") returns a DateTime.
        /// </example>
        public static DateTime GetDateTime(this XElement element, XName attributeName)
        {
            // MinValue equals new DateTime(), which SetValue(DateTime) treats as its default, so
            // an attribute removed by that writer reads back here as the same value.
            return element.GetDateTime(attributeName, DateTime.MinValue);
        }

        public static DateTime GetDateTime(this XElement element, XName attributeName, DateTime defaultValue)
        {
            DateTime retVal = defaultValue;
            var attr = element.Attribute(attributeName);
            // Up to three parses are tried in order: a text containing "Z" goes to DateTime.Parse
            // alone, otherwise invariant-culture patterns are tried first and the current culture
            // second; if both fail, TryParse leaves DateTime.MinValue in retVal.
            if (attr != null)
            {
                if (attr.Value.Contains("Z"))
                {
                    // An upper-case "Z" anywhere in the text, as in "2010-01-01T05:21:00Z",
                    // selects this branch; the null provider means the current culture, and
                    // AdjustToUniversal returns the time in UTC instead of converting it to local
                    // time. Unlike the other branches, Parse throws FormatException when the text
                    // cannot be read.
                    retVal = DateTime.Parse(attr.Value, null, DateTimeStyles.AdjustToUniversal);

                }
                else if (!DateTime.TryParse(attr.Value, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out retVal))
                    DateTime.TryParse(attr.Value, out retVal);
            }

            return retVal;
        }
        /// <summary>
        /// Returns a DateTime representation of the passed element's attribute.
        /// </summary>
        /// <example>
        /// If the value of the "lastUpdated" attribute is "1/1/2010 5:21:00 AM" then GetNullableDateTime(element, "lastUpdated") returns a DateTime.
        /// </example>
        public static DateTime? GetNullableDateTime(this XElement element, XName attributeName)
        {
            // Null stands both for a missing attribute and for text that neither culture can
            // parse, so callers cannot tell the two apart; a "Z" text that fails still throws from
            // DateTime.Parse.
            DateTime? retVal = null;

            var attr = element.Attribute(attributeName);
            if (attr != null)
            {
                if (attr.Value.Contains("Z"))
                {
                    retVal = DateTime.Parse(attr.Value, null, DateTimeStyles.AdjustToUniversal);

                }
                else
                {
                    DateTime temp;
                    // Same order as GetDateTime, invariant culture first and current culture
                    // second; temp is copied into retVal only after a successful parse.
                    if (!DateTime.TryParse(attr.Value, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out temp))
                    {
                        if (DateTime.TryParse(attr.Value, out temp))
                            retVal = temp;
                    }
                    else
                    {
                        retVal = temp;
                    }
                }
            }

            return retVal;
        }
        public static decimal GetDecimal(this XElement element, XName attributeName)
        {
            return element.GetDecimal(attributeName, decimal.Zero);
        }
        /// <summary>
        /// NumberStyles.Float with the invariant format accepts a sign, a '.' decimal point, an
        /// exponent and surrounding whitespace but no thousands separator, so "1.5e2" gives 150 and
        /// "1,000" fails. A present but unparsable value leaves decimal zero in retVal.
        /// </summary>
        public static decimal GetDecimal(this XElement element, XName attributeName, decimal defaultValue)
        {
            decimal retVal = defaultValue;

            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null)
                decimal.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out retVal);

            return retVal;
        }
        /// <summary>
        /// Same parsing as the element overload; a null attribute returns defaultValue.
        /// </summary>
        public static decimal GetDecimal(this XAttribute attribute, decimal defaultValue)
        {
            decimal retVal = defaultValue;

            if (attribute != null)
                decimal.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out retVal);

            return retVal;
        }
        public static double GetDouble(this XElement element, XName attributeName)
        {
            return element.GetDouble(attributeName, 0);
        }
        /// <summary>
        /// Parsed with invariant Float rules like GetDecimal; SetValue(double) writes through
        /// XmlConvert, e.g. 0.25 as "0.25", which this reads back.
        /// </summary>
        public static double GetDouble(this XElement element, XName attributeName, double defaultValue)
        {
            double retVal = defaultValue;

            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null)
                double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out retVal);

            return retVal;
        }
        /// <summary>
        /// This overload parses with the current culture and default number styles, so the result
        /// depends on the thread culture: under a culture with ',' as decimal separator, "1,5"
        /// reads as 1.5.
        /// </summary>
        public static double GetDouble(this XAttribute attribute, double defaultValue)
        {
            double retVal = defaultValue;

            if (attribute != null)
                double.TryParse(attribute.Value, out retVal);

            return retVal;
        }
        public static T GetEnum<T>(this XElement element, XName attributeName)
        {
            return element.GetEnum(attributeName, default(T));
        }
        /// <summary>
        /// A missing attribute becomes "" through GetString, so missing and empty both return
        /// defaultValue before EnumHelper&lt;T&gt;.Parse is called; parsing the text itself is left
        /// to EnumHelper&lt;T&gt;.Parse, with defaultValue passed along.
        /// </summary>
        public static T GetEnum<T>(this XElement element, XName attributeName, T defaultValue)
        {
            string value = element.GetString(attributeName);
            if (string.IsNullOrEmpty(value))
                return defaultValue;

            return EnumHelper<T>.Parse(value, defaultValue);
        }
        /// <summary>
        /// Precondition: attribute must not be null, because attribute.Value is read directly. An
        /// empty value returns defaultValue.
        /// </summary>
        public static T GetEnum<T>(this XAttribute attribute, T defaultValue)
        {
            string value = attribute.Value;
            if (string.IsNullOrEmpty(value))
                return defaultValue;

            return EnumHelper<T>.Parse(value, defaultValue);
        }
        public static Guid GetGuid(this XElement element, XName attributeName)
        {
            return element.GetGuid(attributeName, Guid.Empty);
        }
        /// <summary>
        /// Guid.TryParse accepts the common layouts, such as the hyphenated "D" form that
        /// SetValue(Guid) writes and the braced "B" form.
        /// </summary>
        public static Guid GetGuid(this XElement element, XName attributeName, Guid defaultValue)
        {
            Guid retVal = defaultValue;

            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null)
                Guid.TryParse(attribute.Value, out retVal);

            return retVal;
        }

        /// <summary>
        /// Returns null both for a missing attribute and for text that is not a Guid.
        /// </summary>
        public static Guid? GetNullableGuid(this XElement element, XName attributeName)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null)
            {
                Guid guidValue;
                if (Guid.TryParse(attribute.Value, out guidValue))
                    return guidValue;
            }
            return null;
        }
        /// <summary>
        /// Returns the inner content of the XML element as a string.
        /// </summary>
        /// <example>
        /// Given an element like this <e><c id="1"> Contents </c></e>. Calling <e>.GetInnerContent() would return string with content " <c id="1"> Contents </c>".
        /// </example>
        public static string GetInnerContent(this XElement element)
        {
            // Each child node, text and comments included, is serialized with its own ToString and
            // the pieces are joined with no separator, so the element's own start and end tags are
            // left out; an element with no children yields an empty string.
            var innerXML = new System.Text.StringBuilder();
            foreach (XNode node in element.Nodes())
            {
                innerXML.Append(node.ToString());
            }
            return innerXML.ToString();
        }

        public static int GetInt(this XAttribute attribute)
        {
            return GetInt(attribute, 0);
        }
        /// <summary>
        /// int.TryParse uses the current culture and integer style: "42" and " -7 " parse, while
        /// "4.0" and values beyond the Int32 range fail and give 0.
        /// </summary>
        public static int GetInt(this XAttribute attribute, int defaultValue)
        {
            int retVal = defaultValue;
            if (attribute != null)
            {
                int.TryParse(attribute.Value, out retVal);
            }
            return retVal;
        }
        /// <summary>
        /// The byte range is 0 to 255; "256" or "-1" fails to parse and yields 0.
        /// </summary>
        public static byte GetByte(this XAttribute attribute, byte defaultValue)
        {
            byte retVal = defaultValue;
            if (attribute != null)
            {
                byte.TryParse(attribute.Value, out retVal);
            }
            return retVal;
        }

        public static int GetInt(this XElement element, XName attributeName)
        {
            return element.GetInt(attributeName, 0);
        }
        public static int GetInt(this XElement element, XName attributeName, int defaultValue)
        {
            // A missing attribute arrives as null and becomes defaultValue inside the XAttribute
            // overload.
            return element.Attribute(attributeName).GetInt(defaultValue);
        }
        public static byte GetByte(this XElement element, XName attributeName)
        {
            return element.GetByte(attributeName, 0);
        }
        public static byte GetByte(this XElement element, XName attributeName, byte defaultValue)
        {
            return element.Attribute(attributeName).GetByte(defaultValue);
        }
        public static long GetLong(this XElement element, XName attributeName)
        {
            return element.GetLong(attributeName, 0);
        }
        /// <summary>
        /// Current-culture long parsing; unparsable or out-of-range text leaves 0 in retVal.
        /// </summary>
        public static long GetLong(this XElement element, XName attributeName, long defaultValue)
        {
            long retVal = defaultValue;

            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null)
                long.TryParse(attribute.Value, out retVal);

            return retVal;
        }
        public static long GetLong(this XAttribute attribute, long defaultValue)
        {
            long retVal = defaultValue;
            if (attribute != null)
                long.TryParse(attribute.Value, out retVal);

            return retVal;
        }
        public static string GetString(this XElement element, XName attributeName)
        {
            return element.GetString(attributeName, string.Empty);
        }
        /// <summary>
        /// An attribute that exists with an empty value returns "", not defaultValue; HasValue
        /// tells empty from missing.
        /// </summary>
        public static string GetString(this XElement element, XName attributeName, string defaultValue)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute == null)
                return defaultValue;
            else
                return attribute.Value;
        }
        public static string GetInternedString(this XElement element, XName attributeName)
        {
            return element.GetInternedString(attributeName, string.Empty);
        }
        /// <summary>
        /// Interning makes equal texts share one string instance, which saves memory when many
        /// elements repeat the same value. defaultValue must not be null, since string.Intern
        /// throws ArgumentNullException for null.
        /// </summary>
        public static string GetInternedString(this XElement element, XName attributeName, string defaultValue)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute == null)
                return string.Intern(defaultValue);
            else
                return string.Intern(attribute.Value);
        }

        /// <summary>
        /// A missing attribute and an empty one both return null; decoding is done by
        /// Base64.Decode, matching the Base64.Encode used by SetValue(byte[]).
        /// </summary>
        public static byte[] GetBytes(this XElement element, XName attributeName)
        {
            XAttribute attr = element.Attribute(attributeName);
            if (attr != null && (!String.IsNullOrEmpty(attr.Value)))
                return Base64.Decode(attr.Value);
            else
                return null;
        }

        /// <summary>
        /// Searches only direct children and compares local names, each converted to an XName in no
        /// namespace, so a child in any namespace matches an elementName given without one, while
        /// an elementName carrying a namespace never matches. The first match wins, and its Value
        /// joins all text beneath it.
        /// </summary>
        public static string GetElementString(this XElement element, XName elementName)
        {
            string value = string.Empty;
            XElement el = element.Elements().Where(searchElement => { return (XName)searchElement.Name.LocalName == elementName; }).FirstOrDefault();
            if (el != null)
                value = el.Value;

            return value;
        }
        /// <summary>
        /// A missing element gives "" here, which fails TryParse, so a missing element and
        /// unparsable text both yield 0.
        /// </summary>
        public static byte GetElementByte(this XElement element, XName elementName)
        {
            string value = element.GetElementString(elementName);
            byte retVal = 0;
            byte.TryParse(value, out retVal);
            return retVal;
        }
        /// <summary>
        /// A missing element or text other than "true"/"false" in any case yields false.
        /// </summary>
        public static bool GetElementBool(this XElement element, XName elementName)
        {
            string value = element.GetElementString(elementName);
            bool retVal;
            bool.TryParse(value, out retVal);
            return retVal;
        }
        /// <summary>
        /// defaultValue is returned only when no direct child has the local name; the text of a
        /// found element, even empty, goes to the single-argument EnumHelper&lt;T&gt;.Parse, so
        /// defaultValue plays no part there.
        /// </summary>
        public static T GetElementEnum<T>(this XElement element, XName elementName, T defaultValue)
        {
            var el = element.Elements().Where(searchElement => { return (XName)searchElement.Name.LocalName == elementName; }).FirstOrDefault();
            if (el == null)
                return defaultValue;
            else
                return EnumHelper<T>.Parse(el.Value);
        }
        public static long GetElementLong(this XElement element, XName elementName)
        {
            string value = element.GetElementString(elementName);
            long retVal = 0;
            long.TryParse(value, out retVal);
            return retVal;
        }
        public static int GetElementInteger(this XElement element, XName elementName)
        {
            string value = element.GetElementString(elementName);
            int retVal = 0;
            int.TryParse(value, out retVal);
            return retVal;
        }
        /// <summary>
        /// Reads the element's own text, all descendant text joined, with invariant Float rules;
        /// empty or unparsable text gives 0.
        /// </summary>
        public static double GetElementValueDouble(this XElement element)
        {
            double retVal;
            double.TryParse(element.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out retVal);
            return retVal;
        }
        /// <summary>
        /// Uses the same local-name lookup as GetElementString; null covers both a missing child
        /// and text that is not a long.
        /// </summary>
        public static long? TryGetElementLong(this XElement element, XName elementName)
        {
            string value = element.GetElementString(elementName);
            long retVal;
            if (!long.TryParse(value, out retVal))
                return null;
            else
                return retVal;
        }
        /// <summary>
        /// Compares the full XName, so the namespace must match too, unlike the local-name lookups
        /// above.
        /// </summary>
        public static bool IsElement(this XElement element, XName elementName)
        {
            return element.Name == elementName;
        }
        /// <summary>
        /// With no settings the reader uses fragment conformance and is not advanced, so the caller
        /// must call Read before reading the element.
        /// </summary>
        public static XmlReader ToReader(this XElement element)
        {
            return element.ToReader(false);
        }
        public static XmlReader ToReader(this XElement element, bool moveToFirstElement)
        {
            return element.ToReader(new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment }, moveToFirstElement);
        }
        /// <summary>
        /// This overload advances to the first element by default, the opposite of the
        /// settings-free overloads.
        /// </summary>
        public static XmlReader ToReader(this XElement element, XmlReaderSettings readerSettings)
        {
            return element.ToReader(readerSettings, true);
        }
        public static XmlReader ToReader(this XElement element, XmlReaderSettings readerSettings, bool moveToFirstElement)
        {
            // The element is serialized to a string and re-parsed, so the reader sees a snapshot
            // and later changes to the element do not show. The loop reads past leading
            // non-element nodes and stops on the first start tag, or at end of input when Read
            // returns false.
            var reader = XmlReader.Create(new System.IO.StringReader(element.ToString()), readerSettings);
            if (moveToFirstElement)
            {
                while (reader.Read() && !reader.IsStartElement()) { }
            }

            return reader;
        }
        /// <summary>
        /// Null for a missing attribute or text that is not a long in the current culture, e.g.
        /// "12x" gives null where GetLong gives 0.
        /// </summary>
        public static long? TryGetLong(this XElement element, XName attributeName)
        {
            long? retVal = null;

            XAttribute attribute = element.Attribute(attributeName);
            long temp;
            if (attribute != null && long.TryParse(attribute.Value, out temp))
                retVal = temp;

            return retVal;
        }
        public static int? TryGetInt(this XElement element, XName attributeName)
        {
            int? retVal = null;

            XAttribute attribute = element.Attribute(attributeName);
            int temp;
            if (attribute != null && int.TryParse(attribute.Value, out temp))
                retVal = temp;

            return retVal;
        }
        /// <summary>
        /// Null unless the attribute exists and holds "true" or "false" in any letter case.
        /// </summary>
        public static bool? TryGetBool(this XElement element, XName attributeName)
        {
            XAttribute attribute = element.Attribute(attributeName);
            bool temp;
            if (attribute != null && bool.TryParse(attribute.Value, out temp))
                return temp;
            else
                return null;
        }
        /// <summary>
        /// Items are cast with the explicit XElement conversion to long, which follows XML Schema
        /// number syntax rather than the current culture.
        /// </summary>
        public static IEnumerable<long> TryGetLongCollection(this XElement element, XName collectionName)
        {
            return tryGetCollection(element, collectionName, item => (long)item);
        }
        public static IEnumerable<int> TryGetIntCollection(this XElement element, XName collectionName)
        {
            return tryGetCollection(element, collectionName, item => (int)item);
        }
        public static IEnumerable<string> TryGetStringCollection(this XElement element, XName collectionName)
        {
            return tryGetCollection(element, collectionName, item => (string)item);
        }
        public static IEnumerable<decimal> TryGetDecimalCollection(this XElement element, XName collectionName)
        {
            return tryGetCollection(element, collectionName, item => (decimal)item);
        }
        /// <summary>
        /// DateTime items go through the XElement conversion, which expects XML Schema date-time
        /// text such as "2010-01-01T05:21:00Z", the form SetCollection writes for DateTime values.
        /// </summary>
        public static IEnumerable<DateTime> TryGetDateTimelCollection(this XElement element, XName collectionName)
        {
            return tryGetCollection(element, collectionName, item => (DateTime)item);
        }

        /// <summary>
        /// Finds the first element named collectionName at any depth by full XName, then walks
        /// every descendant of it, not only direct children and without checking item names. An
        /// item whose cast throws is skipped:
        /// "&lt;ids&gt;&lt;id&gt;1&lt;/id&gt;&lt;id&gt;x&lt;/id&gt;&lt;/ids&gt;" read as longs
        /// yields [1]. Returns null when no wrapper exists and an empty list when the wrapper has
        /// no items.
        /// </summary>
        private static IEnumerable<T> tryGetCollection<T>(XElement element, XName collectionName, Func<XElement, T> castOperation)
        {
            XElement collection = element.Descendants(collectionName).FirstOrDefault();
            if (collection != null)
            {
                var retVal = new List<T>();
                foreach (XElement item in collection.Descendants())
                {
                    try
                    {
                        retVal.Add(castOperation(item));
                    }
                    catch (Exception)
                    { }
                }
                return retVal;
            }
            else
                return null;
        }


        /// <summary>
        /// Determines if the elements has a value that is not null or empty
        /// </summary>
        public static bool HasValue(this XElement element, XName attributeName)
        {
            // True only when the attribute exists and its text is non-empty; whitespace alone
            // counts as a value.
            return ((element.Attribute(attributeName) != null) && (!string.IsNullOrEmpty(element.Attribute(attributeName).Value)));

        }
        /// <summary>
        /// Returns the descendants that match the passed local name INCLUDING itself.
        /// </summary>
        public static IEnumerable<XElement> DescendantsAndSelfAnyNs(this XElement element, string localName)
        {
            // Matches on local name alone, so elements in any namespace are returned, with the
            // element itself first when it matches.
            return element.DescendantsAndSelf().Where(e => e.Name.LocalName == localName);
        }

        public static void SetValue(this XElement element, XName attributeName, object value)
        {
            // Strings pass through unchanged and other values go through ToString with the current
            // culture, e.g. a boxed 1.5 becomes "1,5" under a comma-decimal culture. Null and
            // empty both become null, which makes SetAttributeValue remove the attribute.
            string stringValue = value is string || value == null ? value as string : value.ToString();
            if (string.IsNullOrEmpty(stringValue))
                stringValue = null;
            element.SetAttributeValue(attributeName, stringValue);
        }

        public static void SetValue(this XElement element, XName attributeName, string value, string defaultValue = null)
        {
            // A value equal to defaultValue or empty removes the attribute, so GetString(name,
            // defaultValue) reads defaultValue back; with the default null, only null and "" are
            // removed.
            if (value == defaultValue || string.IsNullOrEmpty(value))
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value);
        }
        public static void SetValue(this XElement element, XName attributeName, byte[] value)
        {
            // Null removes the attribute; any other array is stored as Base64 text for GetBytes to
            // decode.
            if (value == null)
                element.SetAttributeValue(attributeName, value);
            else
                element.SetAttributeValue(attributeName, Base64.Encode(value));
        }
        public static void SetValue(this XElement element, XName attributeName, bool value, bool defaultValue = false)
        {
            // SetAttributeValue formats a bool as lowercase "true"/"false", which GetBool reads
            // back.
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value);
        }
        public static void SetValue(this XElement element, XName attributeName, long value, long defaultValue = 0)
        {
            // The long is formatted by XmlConvert, giving plain invariant digits.
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value);
        }
        public static void SetValue(this XElement element, XName attributeName, int value, int defaultValue = 0)
        {
            // Invariant formatting keeps the written digits independent of the thread culture.
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
        }
        /// <summary>
        /// The byte is widened to int for the comparison, so a defaultValue outside 0..255 never
        /// matches and the byte is always written.
        /// </summary>
        public static void SetValue(this XElement element, XName attributeName, byte value, int defaultValue = 0)
        {
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
        }
        public static void SetValue(this XElement element, XName attributeName, decimal value, decimal defaultValue = 0)
        {
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
        }
        public static void SetValue(this XElement element, XName attributeName, double value, double defaultValue = 0)
        {
            // Written through XmlConvert in round-trip form; NaN never equals any defaultValue,
            // NaN included, so NaN is always written.
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value);
        }
        public static void SetValue(this XElement element, XName attributeName, Guid value, Guid defaultValue = new Guid())
        {
            // The default new Guid() is the same value GetGuid returns for a missing attribute, so
            // the removal round-trips.
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value);
        }
        public static void SetValue(this XElement element, XName attributeName, DateTime value, DateTime defaultValue = new DateTime())
        {
            // The invariant "G" pattern writes 1 Jan 2010 5:21 AM as "01/01/2010 05:21:00",
            // dropping fractional seconds and the Kind; GetDateTime reads it back through its
            // invariant branch since no "Z" appears.
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value.ToString(CultureInfo.InvariantCulture.DateTimeFormat));
        }
        public static void SetValue(this XElement element, XName attributeName, DateTime? value)
        {
            // A null value removes the attribute; any other value is written in the same invariant
            // "G" form as the non-nullable overload.
            if (!value.HasValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value.Value.ToString(CultureInfo.InvariantCulture.DateTimeFormat));
        }
        public static void SetValue(this XElement element, XName attributeName, TimeSpan value, TimeSpan defaultValue = new TimeSpan())
        {
            // TimeSpan.ToString() uses the constant format, e.g. 90 minutes as "01:30:00", which
            // GetTimeSpan parses back.
            if (value == defaultValue)
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value.ToString());
        }
        public static void SetValue(this XElement element, XName attributeName, Enum value, Enum defaultValue)
        {
            // Equals on a boxed enum is true only for the same enum type and value; a null
            // defaultValue never matches and a null value throws. ToString writes the member name,
            // or the number for an undefined value.
            if (value.Equals(defaultValue))
                element.SetAttributeValue(attributeName, null);
            else
                element.SetAttributeValue(attributeName, value.ToString());
        }

        public static void SetValue(this XElement element, XName attributeName, BooleanType value)
        {
            // Default is "not set" and is written as a missing attribute.
            if (value == BooleanType.Default)
            {
                element.SetAttributeValue(attributeName, null);
            }
            else
            {
                element.SetAttributeValue(attributeName, value.ToString());
            }
        }

        public static void SetCollection<T>(this XElement element, XName collectionName, XName itemName, IEnumerable<T> values)
        {
            // values is enumerated twice, once by Any and once by the loop, so a lazy sequence
            // runs twice. Null or empty input adds nothing, and each call appends a new wrapper,
            // of which tryGetCollection reads only the first.
            if (values != null && values.Any())
            {
                var collection = new XElement(collectionName);
                foreach (T value in values)
                {
                    // XElement content formats non-string values through XmlConvert, so numbers
                    // and dates land in the invariant XML Schema forms that the collection readers
                    // cast from.
                    collection.Add(new XElement(itemName, value));
                }
                element.Add(collection);
            }
        }

        public static TimeSpan GetTimeSpan(this XElement element, XName attributeName)
        {
            return element.GetTimeSpan(attributeName, TimeSpan.Zero);
        }

        public static TimeSpan GetTimeSpan(this XElement element, XName attributeName, TimeSpan defaultValue)
        {
            // Missing and empty attributes both give defaultValue; TryParse uses the current
            // culture, and on failure retVal is reset to defaultValue explicitly, so the default
            // also covers unparsable text.
            string value = element.GetString(attributeName);
            if (string.IsNullOrEmpty(value))
                return defaultValue;

            TimeSpan retVal;
            if (!TimeSpan.TryParse(value, out retVal))
                retVal = defaultValue;

            return retVal;
        }

        public static void AddIfDefined(this XElement element, XElement elementToAdd)
        {
            // Elements carrying only text are not added; together with SetValue writers that drop
            // default attributes, an element whose values were all defaults leaves no trace.
            if (elementToAdd.HasAttributes || elementToAdd.HasElements)
                element.Add(elementToAdd);
        }
        public static XmlElement ToXmlElement(this XElement xElement)
        {
            var xmlDocument = new XmlDocument();
            // The returned node belongs to a fresh XmlDocument but is not attached to it, so
            // adding it to another XmlDocument requires ImportNode first.
            return xmlDocument.ReadNode(xElement.CreateReader()) as XmlElement;
        }
    }
}
