using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.galnelio.utility
{
    public static class XmlHelper
    {
        /// <summary>
        /// Each alternative is one character or a range of characters; any match is replaced with a
        /// space, so the string keeps its length.
        /// </summary>
        private const string _illegalXmlChars = @"[\u0000-\u0008]|[\u000B-\u000C]|[\u000E-\u0019]|[\u007F-\u009F]|[\uD94E]|[\u001A-\u001F]|[\u240B]";
        private static readonly Regex _illegalXmlCharRegex = new Regex(_illegalXmlChars, RegexOptions.IgnoreCase);

        /// <summary>
		/// Clean string of illegal xml chars
		/// </summary>
		/// <param name="xmlString">the string to clean</param>
		/// <returns>a safe string that can be used in xml</returns>
		public static string CleanString(string xmlString)
        {
            // Null and empty input come back unchanged, so a null stays null rather than becoming
            // an empty string.
            if (string.IsNullOrEmpty(xmlString))
            {
                return xmlString;
            }
            // The replace only runs when a match exists, so clean strings are returned as the same
            // instance.
            if (_illegalXmlCharRegex.IsMatch(xmlString))
            {
                xmlString = _illegalXmlCharRegex.Replace(xmlString, " ");
            }
            return xmlString;
        }

        /// <summary>
        /// Gets a boolean value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <returns>the boolean value (default is false)</returns>
        public static Boolean GetBoolean(this XmlReader xmlReader, string attributeName)
        {
            return GetBoolean(xmlReader, attributeName, defaultValue: false);
        }

        /// <summary>
        /// Gets a boolean value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the boolean value</returns>
        public static Boolean GetBoolean(this XmlReader xmlReader, string attributeName, Boolean defaultValue)
        {
            // Only the words "true" and "false", in any case, change the result; "1", "yes" or a
            // missing attribute give the default.
            var result = defaultValue;
            if (string.IsNullOrEmpty(attributeName))
            {
                return result;
            }
            var booleanString = xmlReader.GetAttribute(attributeName);

            if (booleanString != null)
            {
                if (booleanString.ToLower() == "true")
                    result = true;

                if (booleanString.ToLower() == "false")
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Gets a datetime value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <returns>the datetime value (default value if not found is DateTime.MinValue)</returns>
        public static DateTime GetDateTime(this XmlReader xmlReader, string attributeName)
        {
            return GetDateTime(xmlReader, attributeName, defaultValue: DateTime.MinValue);
        }

        /// <summary>
        /// Gets a datetime value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the datetime value</returns>
        public static DateTime GetDateTime(this XmlReader xmlReader, string attributeName, DateTime defaultValue)
        {
            var result = defaultValue;
            // A missing, empty or unparsable attribute gives the default; parsing uses the
            // invariant date format that date attributes are written in.
            if (string.IsNullOrEmpty(attributeName))
            {
                return result;
            }
            var dateTimeString = xmlReader.GetAttribute(attributeName);

            try
            {
                if (!(string.IsNullOrEmpty(dateTimeString)))
                {
                    // The attribute is read a second time here rather than reusing the value
                    // checked above.
                    result = DateTime.Parse(xmlReader.GetAttribute(attributeName), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch
            {
                // Parameter not found.
            }
            return result;
        }

        /// <summary>
        /// Gets a double value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <returns>the double value (default value if not found is 0)</returns>
        public static Double GetDouble(this XmlReader xmlReader, string attributeName)
        {
            return GetDouble(xmlReader, attributeName, defaultValue: 0);
        }

        /// <summary>
        /// Gets a double value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the double value</returns>
        public static Double GetDouble(this XmlReader xmlReader, string attributeName, Double defaultValue)
        {
            var result = defaultValue;
            if (string.IsNullOrEmpty(attributeName))
            {
                return result;
            }
            var doubleString = xmlReader.GetAttribute(attributeName);

            try
            {
                if (!(string.IsNullOrEmpty(doubleString)))
                {
                    // Read in XML's culture-free form, as a double attribute is written, so "1.5"
                    // reads the same whatever the current culture.
                    result = XmlConvert.ToDouble(doubleString);
                }
            }
            catch
            {
                // Parameter not found.
            }
            return result;
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <param name="xmlReader">The XmlReader to extract from</param>
        /// <returns>name of element if current node is element, otherwise String.Empty</returns>
        public static string GetElementName(this XmlReader xmlReader)
        {
            if (xmlReader.NodeType != XmlNodeType.Element)
            {
                return string.Empty;
            }

            return xmlReader.Name;
        }

        /// <summary>
        /// Unlike the other readers there is no try/catch, so a value that does not name a member
        /// of T throws from EnumHelper.
        /// </summary>
        public static T GetEnum<T>(this XmlReader reader, string attributeName, T defaultValue)
		{
            if (string.IsNullOrEmpty(attributeName))
            {
                return defaultValue;
            }
            string sValue = reader.GetString(attributeName);
            if (string.IsNullOrEmpty(sValue))
            {
                return defaultValue;
            }
            return EnumHelper<T>.Parse(sValue);
        }

        /// <summary>
        /// Gets a GUID value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the attribute to read</param>
        /// <returns>the GUID value (default value if not found is GUID.Empty)</returns>
        public static Guid GetGuid(this XmlReader xmlReader, string attributeName)
		{
            return GetGuid(xmlReader, attributeName, Guid.Empty);
		}

        /// <summary>
        /// Gets a GUID value from a xml reader, using the attribute name..
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the GUID value</returns>
        public static Guid GetGuid(this XmlReader xmlReader, string attributeName, Guid defaultValue)
        {
            Guid result = defaultValue;
            if (string.IsNullOrEmpty(attributeName))
            {
                return result;
            }
            var guidString = xmlReader.GetAttribute(attributeName);
            if (!(string.IsNullOrEmpty(guidString)))
            {
                // Only the 36-character hyphenated form is parsed; other lengths give Guid.Empty
                // rather than the default, and a malformed 36-character string throws.
                result = (guidString.Length == 36) ? new Guid(guidString) : Guid.Empty;
            }
            return result;
        }
        /// <summary>
        /// Gets a integer value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <returns>the integer value (default value if not found is 0)</returns>
        public static int GetInt(this XmlReader xmlReader, string attributeName)
        {
            return GetInt(xmlReader, attributeName, defaultValue: 0);
        }

        /// <summary>
        /// Gets a integer value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the integer value</returns>
        public static int GetInt(this XmlReader xmlReader, string attributeName, int defaultValue)
        {
            var result = defaultValue;
            if (string.IsNullOrEmpty(attributeName))
            {
                return result;
            }
            var intString = xmlReader.GetAttribute(attributeName);

            try
            {
                if (!(string.IsNullOrEmpty(intString)))
                {
                    // Values outside the int range, such as "3000000000", throw OverflowException
                    // and the default is returned.
                    result = int.Parse(intString);
                }
            }
            catch
            {
                // Parameter not found.
            }
            return result;
        }

		/// <summary>
		/// Gets a long value from a xml reader, using the attribute name.
		/// </summary>
		/// <param name="xmlReader">the xml reader being read from</param>
		/// <param name="attributeName">the name of the atribute to read</param>
		/// <returns>the long value (default value if not found is 0)</returns>
		public static long GetLong(this XmlReader xmlReader, string attributeName)
		{
            return GetLong(xmlReader, attributeName, defaultValue: 0);
		}

		/// <summary>
		/// Gets a long value from a xml reader, using the attribute name.
		/// </summary>
		/// <param name="xmlReader">the xml reader being read from</param>
		/// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the long value</returns>
        public static long GetLong(this XmlReader xmlReader, string attributeName, long defaultValue)
        {
            var result = defaultValue;
            if (string.IsNullOrEmpty(attributeName))
            {
                return result;
            }
            var longString = xmlReader.GetAttribute(attributeName);

            try
            {
                if (!(string.IsNullOrEmpty(longString)))
                {
                    result = long.Parse(longString);
                }
            }
            catch
            {
                // Parameter not found.
            }
            return result;
        }

		/// <summary>
		/// Gets a long value from a xml reader, using the element name as attribue to look up.
		/// </summary>
		/// <param name="xmlReader">the xml reader being read from</param>
		/// <returns>the long value (default value if not found is 0)</returns>
		public static long GetLongFromElement(this XmlReader xmlReader)
		{
            return GetLongFromElement(xmlReader, defaultValue: 0);
		}

		/// <summary>
		/// Gets a long value from a xml reader, using the element name as attribue to look up.
		/// </summary>
		/// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the long value</returns>
        public static long GetLongFromElement(this XmlReader xmlReader, long defaultValue)
        {
            var result = defaultValue;

            try
            {
                // This reads the element's text content and moves the reader past the element even
                // when it returns a value; a failure returns the default.
                result = xmlReader.ReadElementContentAsLong();
            }
            catch
            {
                // Parameter not found.
            }
            return result;
        }

		/// <summary>
		/// Gets a nullable long value from a xml reader, using the attribute name.
		/// </summary>
		/// <param name="xmlReader">the xml reader being read from</param>
		/// <param name="attributeName">the name of the atribute to read</param>
		/// <returns>the long value (default value if not found is null)</returns>
		public static long? GetNullableLong(this XmlReader xmlReader, string attributeName)
		{
            return GetNullableLong(xmlReader, attributeName, defaultValue: null);
		}

		/// <summary>
		/// Gets a nullable long value from a xml reader, using the attribute name.
		/// </summary>
		/// <param name="xmlReader">the xml reader being read from</param>
		/// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the long value</returns>
        public static long? GetNullableLong(this XmlReader xmlReader, string attributeName, long? defaultValue)
        {
            long? result = defaultValue;
            long tempValue;
            // The attribute is looked up up to three times; an empty or non-numeric value keeps
            // the default, which may be null.
            if (xmlReader.GetAttribute(attributeName) != null && xmlReader.GetAttribute(attributeName) != string.Empty && Int64.TryParse(xmlReader.GetAttribute(attributeName), out tempValue))
            {
                result = tempValue;
            }
            return result;
        }

        /// <summary>
        /// Gets a string value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <returns>the string value (empty string if not found)</returns>
        public static string GetString(this XmlReader xmlReader, string attributeName)
        {
            return GetString(xmlReader, attributeName, string.Empty);
        }

        /// <summary>
        /// Gets a string value from a xml reader, using the attribute name.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="attributeName">the name of the atribute to read</param>
        /// <param name="defaultValue">the default value to return</param>
        /// <returns>the string value</returns>
        public static string GetString(this XmlReader xmlReader, string attributeName, string defaultValue)
        {
            var result = defaultValue;
            // An attribute that is present but empty returns an empty string, not the default.
            if (xmlReader.GetAttribute(attributeName) != null)
            {
                result = xmlReader.GetAttribute(attributeName);
            }
            return result;
        }

		/// <summary>
		/// Gets a string value from a xml reader.
		/// </summary>
		/// <param name="xmlReader">the xml reader being read from</param>
		/// <returns>the string value (empty string if reader doesn't have anything)</returns>
		public static string GetXmlReaderAsString(this XmlReader xmlReader)
		{
			if (xmlReader != null && !xmlReader.EOF)
			{
				// The loop body returns on the first read, so only the first node after the
				// current position is returned; the entity replacement turns escaped angle
				// brackets back into markup.
				while (xmlReader.Read())
					return xmlReader.ReadOuterXml().Replace("&gt;", ">").Replace("&lt;", "<");
			}

			return string.Empty;
		}

        /// <summary>
        /// Determines whether the specified reader is element.
        /// </summary>
        /// <param name="xmlReader">the xml reader being read from</param>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>
        ///   <c>true</c> if the specified reader is element; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsElement(this XmlReader xmlReader, string elementName)
        {
            return (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == elementName);
        }

        /// <summary>
        /// Parses the first value of the attribute.
        /// 
        /// Assumptions:
        /// Only going to keep the first value, since the only places that uses this will only want first one.
        /// </summary>
        /// <param name="xmlData">The XML data.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>string</returns>
        public static string ParseFirstAttributeValueFromXml(string xmlData, string nodeName, string attributeName)
        {
            string firstAttributeValue = string.Empty;

            using (var reader = new XmlStringReader(xmlData))
            {
                while (reader.Reader.Read())
                {
                    // The attribute is taken first from the element itself, then from nested
                    // Attribute elements; the search stops at the first non-empty value.
                    if (reader.Reader.IsElement(nodeName))
                    {
                        // get the first value
                        firstAttributeValue = reader.Reader.GetString(attributeName);

                        if (string.IsNullOrEmpty(firstAttributeValue))
                        {
                            // ReadSubtree returns a new reader over the current element's subtree
                            // only.
                            firstAttributeValue = reader.Reader.ReadSubtree().getFirstAttributeValue(attributeName);
                        }

                        if (!string.IsNullOrEmpty(firstAttributeValue))
                        {
                            break;
                        }
                    }
                }
            }

            return firstAttributeValue;
        }

		public static string ReadAllAsString(this XmlReader reader)
		{
			if (reader != null)
			{
				var sb = new StringBuilder();
				// ReadOuterXml already advances the reader, so the following Read can skip a
				// sibling node; each node read becomes one line.
				while (reader.Read())
					sb.AppendLine(reader.ReadOuterXml());

				return sb.ToString();
			}
			return null;
		}

        public static XmlReader ReadSubtree(this XmlReader reader, bool advanceToFirstNode)
        {
            XmlReader result = reader.ReadSubtree();
            if (advanceToFirstNode)
            {
                // This loop does not stop at the end of the input, so a subtree with no element
                // never ends.
                while (result.NodeType != XmlNodeType.Element)
                {
                    result.Read();
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a .NET XmlElement to a LINQ XElement.
        /// </summary>
        /// <param name="xmlElement">The xml element.</param>
        /// <returns>XElement</returns>
        public static XElement ToXElement(this XmlElement xmlElement)
        {
            XmlDocument document = new XmlDocument();
            // Importing into a new document lets the element be serialised on its own, then parsed
            // again as an XElement.
            document.AppendChild(document.ImportNode(xmlElement, true));
            return XElement.Parse(document.InnerXml);
        }

        /// <summary>
        /// Gets the first attribute value from the reader.
        /// 
        /// Assumptions:
        /// There can be multiple attributes with the same name. This could happen if you have comma separated values in a parameter from report params.
        /// Only going to keep the first value, since the only places that uses this will only want first one.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>string</returns>
        private static string getFirstAttributeValue(this XmlReader xmlReader, string attributeName)
        {
            string attributeValue = string.Empty;

            // while loop to get any attributes, there can be multiple attributes with the same name
            while (xmlReader.Read())
            {
                if (xmlReader.IsElement("Attribute"))
                {
                    var currentName = xmlReader.GetString("Name");
                    if (!string.IsNullOrEmpty(currentName))
                    {
                        // A name matches either exactly or as the last dotted part, so
                        // "Task.Status" matches "Status".
                        if (currentName == attributeName || currentName.EndsWith("." + attributeName))
                        {
                            // ReadInnerXml returns the element's content as markup, not the
                            // decoded text.
                            attributeValue = xmlReader.ReadInnerXml();
                            break;
                        }
                    }
                }
            }

            return attributeValue;
        }

        /// <summary>
        /// Removes the invalid XML characters.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <returns>XElement</returns>
        private static XElement RemoveInvalidXmlCharacters(this XElement xElement)
        {
            // Validate string of the root document, then also need to validate all the child elements
            // in the xelement.
            var collection = xElement.DescendantsAndSelf();
            foreach (var currentXelement in collection)
            {
                foreach (var currentXtext in currentXelement.Nodes().OfType<XText>().ToList())
                {
                    // Only the element's own text nodes are cleaned, so its child elements stay
                    // in place.
                    if (!string.IsNullOrEmpty(currentXtext.Value))
                    {
                        currentXtext.Value = XmlHelper.CleanString(currentXtext.Value);
                    }
                }

                foreach (var currentXattribute in currentXelement.Attributes())
                {
                    if (!string.IsNullOrEmpty(currentXattribute.Value))
                    {
                        currentXattribute.Value = XmlHelper.CleanString(currentXattribute.Value);
                    }
                }
            }
            return xElement;
        }

        /// <summary>
        /// Converts to XElement to a safe string.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <returns>string</returns>
        public static string ToSafeString(this XElement xElement)
        {
            var safeXmlString = string.Empty;

            try
            {
                // ToString throws when the tree holds characters that XML does not allow; only
                // then are the values cleaned and serialised again.
                safeXmlString = xElement.ToString();
            }
            catch (Exception)
            {
                safeXmlString = RemoveInvalidXmlCharacters(xElement).ToString();
            }

            return safeXmlString;
        }
    }

    /// <summary>
    /// This class is used to stream a string as an XmlReader. Should not be used when
    /// full DOM xml support needed. Should be disposed when done.
    /// </summary>
    public class XmlStringReader : IDisposable
    {
        /// <summary>
        /// The reader wraps this StringReader, so both are disposed together.
        /// </summary>
        readonly StringReader _stringReader = null;
        bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlStringReader"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public XmlStringReader(string xml)
        {
            _stringReader = new StringReader(xml);
            // Default reader settings are used here; the other constructor lets a caller pass its
            // own settings.
            Reader = XmlReader.Create(_stringReader);
        }

        public XmlStringReader(string xml, XmlReaderSettings settings)
        {
            _stringReader = new StringReader(xml);
            Reader = XmlReader.Create(_stringReader, settings);
        }

        public XmlReader Reader { get; private set; }

        public void Dispose()
        {
            dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes a second Dispose call do nothing.
        /// </summary>
        void dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_stringReader != null)
                        _stringReader.Dispose();
                    if (Reader != null)
                        ((IDisposable)Reader).Dispose();
                }

                _disposed = true;
            }
        }
    }
}
