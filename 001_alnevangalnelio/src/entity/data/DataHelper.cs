/*
 * Converts entity attribute values between .NET objects and the "Attribute" XML form, and checks
 * or maps values against EntityAttributeDataType. GetXmlFromData and SetXmlFromData serialize a
 * value by data type, and GetDataFromXml reverses this, handing State and Entity values to
 * StateLoader and EntitySetLoader. The Session instance is only passed on to EntitySetLoader, so
 * it must be set before Entity values are read or written. GetFieldValueFromResult walks a data
 * source result XML string with forward-only readers, going from Entities to Entity to Attribute.
 * The static helpers read values by reflection or map types without needing a session.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.data.state;
using System.Linq;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.loader;
using System.Globalization;

namespace alnevan.galnelio.entity.data
{
	public class DataHelper
	{
		/// <summary>
		/// Backing field for Session, which is null until set by the constructor or the property.
		/// </summary>
		SessionInstance _session;

		public DataHelper()
		{
		}

		public DataHelper(SessionInstance session) {
			this.Session = session;
		}

		public SessionInstance Session {
			get { return _session; }
			set { _session = value; }
		}

		/// <summary>
		/// Returns whether or not the given data variable matches the type in the passed in data type.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="dataType"></param>
		public static bool CheckDataIsValidForType(object data, EntityAttributeDataType dataType)
		{
			// A null value passes for every data type, so callers can clear any attribute.
			if (data == null)
			{
				return true;
			}
			
			switch (dataType)
			{
				case EntityAttributeDataType.Currency:
					return data is decimal;
				case EntityAttributeDataType.State:
					return data is State<entitylock.EntityLock, entitylock.EntityLockStateEnum>;
				case EntityAttributeDataType.AutoNumber:
				case EntityAttributeDataType.AutoSequence:
				case EntityAttributeDataType.Encrypted:
				case EntityAttributeDataType.EmailAddress:
				case EntityAttributeDataType.Lookup:
				case EntityAttributeDataType.PhoneNumber:
				case EntityAttributeDataType.SocialNetwork:
				case EntityAttributeDataType.Text:
				case EntityAttributeDataType.TextTokenized:
				case EntityAttributeDataType.UnlimitedText:
				case EntityAttributeDataType.RichText:
				case EntityAttributeDataType.Url:
				case EntityAttributeDataType.PartitionSelector:
					return data is string;
				case EntityAttributeDataType.Boolean:
					return data is bool;
				case EntityAttributeDataType.Date:
				case EntityAttributeDataType.DateTime:
				case EntityAttributeDataType.Time:
					return data is DateTime;
				case EntityAttributeDataType.Integer:
					// Both widths are accepted here, although GetDataFromXml always produces long
					// for Integer.
					return (data is long || data is int);
				case EntityAttributeDataType.Number:
					return data is decimal;
				case EntityAttributeDataType.Percentage:
					return data is decimal;
				case EntityAttributeDataType.Guid:
					return data is Guid;
				case EntityAttributeDataType.Xml:
					return data is XElement;
				case EntityAttributeDataType.Entity:
					return data is EntitySet;
				case EntityAttributeDataType.AccessLevel:
					// A boxed int matches int?, so AccessLevel takes either a name or a number.
					return data is string || data is int?;
				default:
					return false;
			}
		}

		public static object GetFieldValueFromObject(object dataSource, string dataSourceFieldName)
		{
			object dataSourceValue = null;
			// The field name is first mapped through ObjectNameHelper, and that result is used
			// both as the entity attribute name and as the reflected property name.
			string dataSourcePropName = ObjectNameHelper.GetPropertyNameFromObjectName(dataSourceFieldName);

			if (dataSource is Entity) {
				dataSourceValue = (dataSource as Entity).GetAttributeValue(dataSourcePropName);
			}
			else
			{
				// If the property doesn't exist the method returns null, just as it does for a
				// property whose value is null.
				PropertyInfo prop = dataSource.GetType().GetProperty(dataSourcePropName);
				if (prop != null) {
					dataSourceValue = prop.GetValue(dataSource, null);
				}
			}

			return dataSourceValue;
		}

		/// <summary>
		/// Retrieve the property value from item that maps to propertyName.
		/// If propertyName is not found as a property in item, item is also checked for the presence of the EntityDefName property
		/// If found, find the property named {item.EntityDefName}.{propertyName} and return the value
		/// </summary>
		/// <param name="item">The item we'll search for the property in</param>
		/// <param name="propertyName">The name of the property name to fetch the value for</param>
		/// <param name="propertyValue">The value of the property</param>
		public static bool GetProperty<T>(object item, string propertyName, ref T propertyValue)
		{
			if (item == null)
			{
				return false;
			}
			
			PropertyInfo[] properties = item.GetType().GetProperties();
			// The match is exact and case-sensitive, and a property named propertyName always wins
			// over the EntityDefName fallback.
			PropertyInfo prop = properties.FirstOrDefault(p => (p.Name == propertyName));

			if (prop == null)
			{
				PropertyInfo propDefNameProperty = properties.FirstOrDefault(p => (p.Name == "EntityDefName"));

				if (propDefNameProperty != null) 
				{
					// Builds "{EntityDefName value}.{propertyName}" and maps it through
					// ObjectNameHelper; for example "Name" on an item whose EntityDefName is
					// "Contact" looks up the property name derived from "Contact.Name".
					String propertyNameFromDefNameProperty = ObjectNameHelper.GetPropertyNameFromObjectName(string.Format("{0}.{1}", propDefNameProperty.GetValue(item, null), propertyName));
					prop = properties.FirstOrDefault(p => (p.Name == propertyNameFromDefNameProperty));
				}
			}
			
			if (prop == null)
			{
				return false;
			}

			// A null value counts as not found, and propertyValue keeps whatever the caller passed
			// in.
			object value = prop.GetValue(item, null);
			if (value == null)
			{
				return false;
			}
			// The runtime type must equal T exactly, so a boxed int does not satisfy T = long. Any
			// non-null value is accepted when T is string, through ToString().
			if (typeof (T) == value.GetType()){
				propertyValue =(T)value;
			} else if (typeof(T) == typeof(string)) {
				propertyValue = (T)(object)value.ToString();
			} else {
				return false;
			}


			return true;
		}

		/// <summary>
		/// Converts a system type to EntityAttributeDataType
		/// </summary>
		public static EntityAttributeDataType ParseDataTypeFromSystemType(Type type)
		{
			// Unlisted types, such as bool or XElement, fall through to Text.
			if (type == typeof(State<entitylock.EntityLock, entitylock.EntityLockStateEnum>)) {
				return EntityAttributeDataType.State;
			}

			if (type == typeof(long) || type == typeof(int)) {
				return EntityAttributeDataType.Integer;
			}

			if (type == typeof(string)) {
				return EntityAttributeDataType.Text;
			}

			if (type == typeof(DateTime)) {
				return EntityAttributeDataType.DateTime;
			}

			if (type == typeof(Guid)) {
				return EntityAttributeDataType.Guid;
			}

			if (type == typeof(decimal)) {
				return EntityAttributeDataType.Number;
			}

			return EntityAttributeDataType.Text;
		}


		/// <summary>
		/// Returns data as decoded from inside the EntityAttributeXml
		/// </summary>
		public object GetDataFromXml(EntityAttributeDataType dataType, XElement xml)
		{
			object data = null;

			switch (dataType)
			{
				case EntityAttributeDataType.State:
					data = getStateFromXml(xml);
					break;
				case EntityAttributeDataType.AutoNumber:
				case EntityAttributeDataType.AutoSequence:
				case EntityAttributeDataType.Encrypted:
				case EntityAttributeDataType.EmailAddress:
				case EntityAttributeDataType.Lookup:
				case EntityAttributeDataType.PhoneNumber:
				case EntityAttributeDataType.SocialNetwork:
				case EntityAttributeDataType.Text:
				case EntityAttributeDataType.TextTokenized:
				case EntityAttributeDataType.UnlimitedText:
				case EntityAttributeDataType.RichText:
				case EntityAttributeDataType.Url:
					// Every text-like type is stored as XML-encoded text and is decoded here.
					data = StringHelper.XmlDecode(xml.Value);
					break;
				case EntityAttributeDataType.Boolean:
					string booleanValue = StringHelper.XmlDecode(xml.Value);
					// Only "1" or "true" in any letter case gives true; any other text, including
					// empty, gives false.
					data = booleanValue == "1" || booleanValue.ToLower() == "true";
					break;
				case EntityAttributeDataType.Date:
				case EntityAttributeDataType.DateTime:
				case EntityAttributeDataType.Time:
					DateTime temp;
					if (DateTime.TryParse(StringHelper.XmlDecode(xml.Value), out temp))
					{
						// The parsed time is relabeled as UTC without being shifted. Text that
						// fails to parse leaves data null.
						data = DateTime.SpecifyKind(temp, DateTimeKind.Utc);
					}
					break;
				case EntityAttributeDataType.Integer:
					long tempInt;
					if (long.TryParse(StringHelper.XmlDecode(xml.Value), out tempInt))
					{
						data = tempInt;
                    }
					break;
				case EntityAttributeDataType.Currency:
				case EntityAttributeDataType.Number:
				case EntityAttributeDataType.Percentage:
					decimal tempMoney;
					// Parsing uses the invariant culture to match SetXmlFromData, and Float allows
					// exponents, so "1.5E3" reads as 1500.
					if (decimal.TryParse(StringHelper.XmlDecode(xml.Value), System.Globalization.NumberStyles.Float, NumberFormatInfo.InvariantInfo, out tempMoney))
					{
						data = tempMoney;
					}
					break;
				case EntityAttributeDataType.Guid:
					Guid tempGuid;
					if (Guid.TryParse(StringHelper.XmlDecode(xml.Value), out tempGuid))
					{
						data = tempGuid;
					}
					break;
				case EntityAttributeDataType.Xml:
					string innerContent = XDocExtensions.GetInnerContent(xml);
					if (!string.IsNullOrEmpty(innerContent))
					{
						// Inner content holding markup is parsed as the element itself; otherwise
						// the element's text value is parsed as XML.
						if (innerContent.Contains("<"))
							data = XElement.Parse(innerContent);
						else
							data = XElement.Parse(xml.Value);
					}
					break;
				case EntityAttributeDataType.Entity:
					if (xml.Element("EntitySet") != null) {
						// The nested EntitySet element goes to EntitySetLoader, which needs
						// Session.
						data = new EntitySetLoader(Session).CreateFromXml(xml.Element("EntitySet"));
					}
					break;
				default:
					break;
			}

			return data;
		}

		public string GetFieldValueFromResult(string dataSourceResultXml, string dataSourceName, string dataSourceFieldName)
		{
			// The field name must be qualified with a dot, as in "Entity.Field"; if any argument
			// is empty or the dot is missing, the result is null.
			if (!string.IsNullOrEmpty(dataSourceResultXml) && !string.IsNullOrEmpty(dataSourceName) && !string.IsNullOrEmpty(dataSourceFieldName) && dataSourceFieldName.Contains(".")) {
				using (XmlStringReader reader = new XmlStringReader(dataSourceResultXml)) {
					while (reader.Reader.Read()) {
						if (reader.Reader.IsElement("Entities")) {
							if (ObjectNameHelper.NamesAreEqual(reader.Reader.GetString("DataSource"), dataSourceName))
							{
								// Only the first Entities element whose DataSource name matches is
								// searched; the method returns from inside it even when no field
								// is found.
								return getEntityFieldValue(reader.Reader.ReadSubtree(), dataSourceFieldName);
							}
						}
					}
				}
			}

			return null;
		}

		public XElement GetXmlFromData(EntityAttributeDataType dataType, object value)
		{
			// The DataType attribute records the enum name beside the value written below.
			XElement attributeXml = new XElement("Attribute", new XAttribute("DataType", dataType.ToString()));

			SetXmlFromData(dataType, value, attributeXml);

			return attributeXml;
		}

		/// <summary>
		/// This set matches the text cases in SetXmlFromData, including Selector and TagBox, which
		/// GetDataFromXml does not read back as text.
		/// </summary>
		public static bool IsTextDataType(EntityAttributeDataType dataType)
		{
			switch (dataType)
			{
				case EntityAttributeDataType.AutoNumber:
				case EntityAttributeDataType.AutoSequence:
				case EntityAttributeDataType.Encrypted:
				case EntityAttributeDataType.EmailAddress:
				case EntityAttributeDataType.Lookup:
				case EntityAttributeDataType.PhoneNumber:
				case EntityAttributeDataType.Selector:
				case EntityAttributeDataType.SocialNetwork:
				case EntityAttributeDataType.Text:
				case EntityAttributeDataType.TextTokenized:
				case EntityAttributeDataType.UnlimitedText:
				case EntityAttributeDataType.RichText:
				case EntityAttributeDataType.Url:
				case EntityAttributeDataType.TagBox:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// This will add data to the pass in xml based on the datatype.
		/// </summary>
		/// <param name="dataType"></param>
		/// <param name="value"></param>
		/// <param name="xml"></param>
		public void SetXmlFromData(EntityAttributeDataType dataType, object value, XElement xml)
		{
			switch (dataType)
			{
				case EntityAttributeDataType.State:
					setXmlFromState(xml, value as State<entitylock.EntityLock, entitylock.EntityLockStateEnum>);
					break;
				case EntityAttributeDataType.AutoNumber:
				case EntityAttributeDataType.AutoSequence:
				case EntityAttributeDataType.Encrypted:
				case EntityAttributeDataType.EmailAddress:
				case EntityAttributeDataType.Lookup:
				case EntityAttributeDataType.PhoneNumber:
				case EntityAttributeDataType.Selector:
				case EntityAttributeDataType.SocialNetwork:
				case EntityAttributeDataType.Text:
				case EntityAttributeDataType.TextTokenized:
				case EntityAttributeDataType.UnlimitedText:
				case EntityAttributeDataType.RichText:
				case EntityAttributeDataType.Url:
				case EntityAttributeDataType.TagBox:
					// Null is written as an empty string; other values go through SanitizedXML so
					// that characters XML can't hold are removed before serialization.
					xml.Value = (value == null ? string.Empty : SanitizedXML(value.ToString()));
					break;
				case EntityAttributeDataType.Boolean:
					// The value must be a boxed bool when not null; it is stored as "1" or "0",
					// which GetDataFromXml reads back.
					xml.Value = value == null ? string.Empty : ((bool)value ? "1" : "0");
					break;
				case EntityAttributeDataType.Date:
				case EntityAttributeDataType.DateTime:
				case EntityAttributeDataType.Time:
					
					// A DateTime is written in the sortable "s" pattern (date, 'T', time to the
					// second, no zone), and MinValue is written as empty. A value of another type,
					// such as a string, is written through ToString.
					if (value is DateTime)
					{
						DateTime dateValue = (DateTime)value;
						// Don't pass min date to the server as it can cause a formatting and unboxing error
						value = IsDateValueEmpty(dateValue) ? null : dateValue.ToString("s");
					}

					xml.Value = value == null ? string.Empty : value.ToString();
					break;
				case EntityAttributeDataType.Entity:
					// Non-EntitySet values become null here and write nothing.
					SetXmlFromEntities(xml, value as EntitySet);
					break;
				case EntityAttributeDataType.Integer:
					xml.Value = value == null ? string.Empty : value.ToString();
					break;
				case EntityAttributeDataType.Currency:
				case EntityAttributeDataType.Number:
				case EntityAttributeDataType.Percentage:
					if (value == null) {
						xml.Value = string.Empty;
					} else if (value as decimal? != null) {
						//ensure the decimal value has to a correct invariant culture
						//ToString() value.
						xml.Value = (value as decimal?).Value.ToString(NumberFormatInfo.InvariantInfo);
					} else {
						// Non-decimal values, such as an already formatted string, are written
						// through ToString, which depends on the current culture.
						xml.Value = value.ToString();
					}
					break;
				case EntityAttributeDataType.Guid:
					xml.Value = value == null ? string.Empty : value.ToString();
					break;
				case EntityAttributeDataType.Xml:
					// A null Xml value leaves the element's existing content untouched, unlike the
					// other cases, which clear it.
					if (value != null)
						xml.Value = value.ToString();
					break;


				// Types not listed, such as AccessLevel and PartitionSelector, write nothing.
				default:

					break;
			}
		}

		public void SetXmlFromEntities(XElement xml, EntitySet entities)
		{
			if (entities != null) {
				EntitySetLoader esLoader = new EntitySetLoader(Session);
				// Appends the set's XML as a child element, which the Entity case of
				// GetDataFromXml later finds by the name "EntitySet".
				xml.Add(esLoader.CreateXml(entities));
			}
		}

		public static bool IsDateValueEmpty(object date) {
			if (date == null) 
			{
				return true;
			}

			// DateTime.MinValue is treated as empty, just like null.
			if (date is DateTime && (DateTime)date == DateTime.MinValue)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Remove unsupported characters attached to text value
		/// http://www.w3.org/TR/xml/#charsets
		/// </summary>
		/// <param name="content">Value of a text attribute, often with control characters attached</param>
		private static string SanitizedXML(string content) {
			// Keeps each character that is legal in XML, plus both halves of any surrogate pair: a
			// high surrogate is kept because the pair starts at i, and a low one because the pair
			// starts at i - 1.
			var sanitizedString = new string(content.Where((ch, i) => XmlConvert.IsXmlChar(ch) || char.IsSurrogatePair(content, i) || (i > 0 && char.IsSurrogatePair(content, i - 1))).ToArray());
			if (!string.IsNullOrEmpty(sanitizedString))
			{
				return sanitizedString.Replace("\u0019", string.Empty);
			}
			return sanitizedString;
		}
		private string getEntityFieldValue(XmlReader xmlReader, string dataSourceFieldName)
		{
			while (xmlReader.Read()) {
				if (xmlReader.IsElement("Entity"))
				{
					string resultEntityDefName = xmlReader.GetString("EntityDef");

					// Entity names are compared ignoring case, and only the first Entity whose
					// EntityDef matches the entity part of the field name is examined.
					if (ObjectNameHelper.GetEntityNameFromDataSourceField(dataSourceFieldName).ToLower() == resultEntityDefName.ToLower())
					{
						// "Entity.EntityDef" and "Entity.Id" are read from the Entity element's
						// own attributes rather than from its child Attribute elements.
						if (dataSourceFieldName.ToLower() == string.Format("{0}.{1}", resultEntityDefName, "EntityDef").ToLower())
						{
							return xmlReader.GetString("EntityDef");
						}

						if (dataSourceFieldName.ToLower() == string.Format("{0}.{1}", resultEntityDefName, "Id").ToLower())
						{
							return xmlReader.GetString("Id");
						}

						// The subtree reader keeps the attribute search inside this one Entity
						// element.
						return getFieldValueFromEntityAttribute(xmlReader.ReadSubtree(), dataSourceFieldName);
					}
				}
			}

			return null;
		}

		private string getFieldValueFromEntityAttribute(XmlReader xmlReader, string dataSourceFieldName)
		{
			while (xmlReader.Read())
			{
				// The full qualified field name is compared, ignoring case, with each Attribute's
				// Name attribute.
				if (xmlReader.IsElement("Attribute") && xmlReader.GetString("Name").ToLower() == dataSourceFieldName.ToLower())
				{
					// Returns the raw inner XML after decoding, so nested markup such as a State
					// or EntitySet element comes back as text.
					return StringHelper.XmlDecode(xmlReader.ReadInnerXml());
				}
			}

			return null;
		}

		private State<entitylock.EntityLock, entitylock.EntityLockStateEnum> getStateFromXml(XElement xml)
		{
			// The first State element found anywhere below the attribute is used; with none, the
			// value is null.
			XElement stateXml = xml.Descendants("State").FirstOrDefault();

			if (stateXml == null)
			{
				return null;
			}

			var stateLoader = new StateLoader<entitylock.EntityLock, entitylock.EntityLockStateEnum>();
			return stateLoader.CreateFromXml(stateXml);
		}

		private void setXmlFromState(XElement xml, State<entitylock.EntityLock, entitylock.EntityLockStateEnum> state)
		{
			// A null state writes nothing, leaving the attribute element empty.
			if (state == null) {
				return;
			}

			var stateLoader = new StateLoader<entitylock.EntityLock, entitylock.EntityLockStateEnum>();
			xml.Add(stateLoader.CreateXmlFromState(state));
		}
    }
}
