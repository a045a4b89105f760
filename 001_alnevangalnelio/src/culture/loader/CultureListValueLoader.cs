using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.culture.loader
{
	public class CultureListValueLoader
	{
		#region Conversion Methods
		/// <summary>
		/// Creates a CultureListValue object from the given Xml
		/// </summary>
		/// <param name="cultureListValueXml">The Xml to load from</param>
		/// <returns>A new CultureListValue, the value of which contains the data within the Xml</returns>
		public CultureListValue CreateFromXml(XElement cultureListValueXml)
		{
			var keyField = cultureListValueXml.GetString("KeyField");
			// The element text is XML-decoded after it is read, which makes this the reverse of
			// whatever encoding was done when it was written.
			var value = StringHelper.XmlDecode(cultureListValueXml.Value);

			return new CultureListValue
			{
				KeyField = keyField,
				Value = value
			};
		}
		/// <summary>
		/// Creates xml from the given object.
		/// </summary>
		/// <param name="cultureListValue">The object from which to take values from in the creation of the xml.</param>
		/// <returns>A new XML object, with values from the given CultureListValue.</returns>
		public XElement CreateXml(CultureListValue cultureListValue)
		{
			// CreateXml writes the value unencoded, while CreateFromXml decodes it, so text that
			// looks already encoded does not round-trip unchanged.
			var cultureListValueXml = new XElement("Value", cultureListValue.Value);
			// KeyField is written only when it is non-empty, so null and empty both load back as
			// what GetString returns for a missing value.
			if (!string.IsNullOrEmpty(cultureListValue.KeyField)) cultureListValueXml.SetValue("KeyField", cultureListValue.KeyField);

			return cultureListValueXml;
		}
		#endregion
	}
}
