/*
 * Turns one attribute of an entity, reached by a path through entity metadata, into display text.
 * AttributeToString resolves the path, takes the first matching entity, maps the attribute's
 * stored type to a display data type and hands off to the private attributeToString, which
 * switches on that type to format dates, times, numbers, currency, booleans, lookups and related
 * entities. The localizer, currency formatter and conversion provider given at construction affect
 * only booleans, currency and Time/DateTime values; when absent, plain ToString, a fresh
 * CurrencyFormatter or the stored value unconverted is used instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity;
using alnevan.galnelio.address;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.formatter;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>
    /// Formats EntityData attributes as strings given a specific format string.
    /// </summary>
    public class MetadataAttributeFormatter
    {
        /// <summary>
        /// The conversion provider to use in converting dates from utc to local
        /// </summary>
        IConversionProvider _conversionProvider;

        /// <summary>
        /// Used to localize boolean values
        /// </summary>
        ILocalize _localize = null;

        /// <summary>
        /// Used to format currency values.
        /// </summary>
        CurrencyFormatter _currencyFormatter = null;

        /// <summary>
        /// Gets/sets the currency formatter.
        /// </summary>
        public CurrencyFormatter CurrencyFormatter
        {
            // The field is read on each formatting call, so a formatter assigned here after
            // construction applies to every later call.
            get { return _currencyFormatter; }
            set { _currencyFormatter = value; }
        }

        /// <summary>
        /// With this constructor the currency formatter and conversion provider stay null, so
        /// currency uses a new default CurrencyFormatter per value and Time/DateTime values are
        /// shown as stored.
        /// </summary>
        public MetadataAttributeFormatter(ILocalize localize = null)
        {
            _localize = localize;
        }

        /// <summary>
        /// Chains to the one-argument constructor for the localizer, then stores the other two
        /// collaborators; any of the three may be null.
        /// </summary>
        public MetadataAttributeFormatter(CurrencyFormatter currencyFormatter, ILocalize localize, IConversionProvider conversionProvider)
            : this(localize)
        {
            _currencyFormatter = currencyFormatter;
            _conversionProvider = conversionProvider;
        }

        /// <summary>
        /// Format strings with a special meaning to formatAddress: passing Country makes an address
        /// entity render as its country name alone.
        /// </summary>
        public class Formats
        {
            public const string Country = "Country";
        }

        /// <summary>
        /// Converts an attribute or entity to a string.
        /// </summary>
        /// <param name="metadata">The EntityDataMetadata to use for the attribute</param>
        /// <param name="path">The attribute path in the entity</param>        
        /// <param name="useDefault">If true, empty numeric attributes are converted to "0"</param>
        public string AttributeToString(EntityDataMetadata metadata, string path, bool useDefault = false)
        {
            // Stays Default unless a non-empty attribute is found, at which point it is replaced
            // by the type mapped from the stored attribute type.
            EntityAttributeDataType dataType = EntityAttributeDataType.Default;
            // An empty string is returned for null metadata, metadata without entity data, an
            // empty path, a path whose entity lacks the attribute, or an empty attribute when
            // useDefault is false.
            string converted = string.Empty;

            if (metadata == null) return converted;
            if (metadata.EntityData == null) return converted;
            if (string.IsNullOrEmpty(path)) return converted;

            // The formatted text is written into the captured local converted from inside the
            // callback rather than returned from it, so converted keeps its empty initial value if
            // the callback never assigns it.
            metadata.Resolve(path, (IEnumerable<EntityDataMetadata> entities) =>
            {
                // No parameters are passed, so getEntityDataMetadata takes the first resolved
                // entity here, never the last.
                EntityDataMetadata entityMetadata = getEntityDataMetadata(entities, null);
                // Only the last named part of the path is looked up on the resolved entity, not
                // the whole path.
                string attributeName = ObjectNameHelper.GetLastNamedPart(path);
                if (entityMetadata != null && entityMetadata.EntityData != null && !string.IsNullOrEmpty(attributeName))
                {
                    EntityData entityData = entityMetadata.EntityData;
                    if (entityData.HasAttribute(attributeName, true))
                    {
                        AttributeType attributeType = entityData.AttributeType(attributeName);
                        // The type is read before the emptiness test because the empty branch
                        // still needs it to decide between "0" and an empty string.
                        if (!entityData.IsEmpty(attributeName))
                        {
                            dataType = AttributeTypeToEntityAttributeDataType(attributeType);
                            // The private overload is given the resolved entity's metadata and the
                            // short attribute name, with no parameters, an empty format and no
                            // lookup list, so every type gets its default formatting; for example
                            // a Decimal holding 12.50 maps to Number and comes back as "12.5".
                            converted = attributeToString(entityMetadata, attributeName, dataType, null, string.Empty, null, false);
                        }
                        else
                        {
                            // With useDefault, an empty Decimal or Integer becomes "0" and any
                            // other type becomes an empty string.
                            if (useDefault)
                            {
                                // This makes the logic in the worksheet's SetEntityData() handle Value behavior more uniformly among all data types.
                                if (attributeType == AttributeType.Decimal || attributeType == AttributeType.Integer)
                                    converted = "0";
                                else
                                    converted = string.Empty;
                            }
                        }
                    }
                }                                                
            }, true);

            return converted;
        }

        /// <summary>
        /// Formats one attribute of the entity that metadata resolves attributeName to. A dataType
        /// of Default means the stored attribute type decides; format feeds number, date, DateTime
        /// and address formatting; parameters can select the last resolved entity instead of the
        /// first; lookupList maps stored lookup values to labels; cultureCode is used only for
        /// address country names.
        /// </summary>
        private string attributeToString(EntityDataMetadata metadata, string attributeName, EntityAttributeDataType dataType, 
            IDictionary<string, string> parameters, string format, LookupList lookupList, bool useDefaults = false, string cultureCode = "en")
        {
            string converted = string.Empty;

            if (string.IsNullOrEmpty(attributeName))
                return converted;

            // Null metadata yields an empty string without resolving anything.
            if (metadata != null)
            {
                metadata.Resolve(attributeName, (IEnumerable<EntityDataMetadata> entities) =>
                {
                    EntityDataMetadata entityMetadata = getEntityDataMetadata(entities, parameters);
                    string shortName = ObjectNameHelper.GetLastNamedPart(attributeName);
                    // Real formatting happens only when the entity exists and the attribute is
                    // present and non-empty; every other case falls to the else branch, which
                    // gives either an empty string or a zero-style default.
                    if (entityMetadata != null && entityMetadata.EntityData != null && entityMetadata.EntityData.HasAttribute(shortName, true) && !entityMetadata.EntityData.IsEmpty(shortName))
                    {
                        EntityData entityData = entityMetadata.EntityData;
                        // A caller passing Default gets the same type mapping AttributeToString
                        // uses; the mapped value then drives the switch below.
                        if (dataType == EntityAttributeDataType.Default)
                        {
                            AttributeType attributeType = entityData.AttributeType(shortName);
                            dataType = AttributeTypeToEntityAttributeDataType(attributeType);
                        }
                        switch (dataType)
                        {
                            // Dates are not time-zone converted; only Time and DateTime go through
                            // the conversion provider.
                            case EntityAttributeDataType.Date:
                                {
                                    DateTime dateTime = entityData.Date(shortName);
                                    converted = dateToString(dateTime, format);
                                }
                                break;
                            case EntityAttributeDataType.Time:
                                {
                                    DateTime dateTime = entityData.Time(shortName);
                                    if (_conversionProvider != null)
                                        dateTime = _conversionProvider.ConvertUtcDateTimeToLocal(dateTime);
                                    // Time ignores format and always uses the current culture's
                                    // short time pattern.
                                    converted = dateTime.ToShortTimeString();
                                }
                                break;
                            case EntityAttributeDataType.DateTime:
                                {
                                    DateTime dateTime = entityData.DateTime(shortName);
                                    if (_conversionProvider != null)
                                        dateTime = _conversionProvider.ConvertUtcDateTimeToLocal(dateTime);
                                    converted = dateTimeToString(dateTime, format);
                                }
                                break;
                            // Percentage formats the decimal as stored with the given format and,
                            // unlike Number, keeps trailing zeros.
                            case EntityAttributeDataType.Percentage:
                                {
                                    decimal number = entityData.Decimal(shortName);
                                    converted = NumberValueToString(number, format);
                                }
                                break;
                            case EntityAttributeDataType.Number:
                                {
                                    decimal number = entityData.Decimal(shortName);
                                    converted = NumberValueToString(number, format);
                                    // Zeros are trimmed only when the current culture's decimal
                                    // separator appears, so "100" keeps its zeros while "12.500"
                                    // becomes "12.5" and "3.000" becomes "3", the bare separator
                                    // being trimmed as well.
                                    char decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
                                    if (converted.Contains(decimalSeparator))
                                        converted = converted.TrimEnd(new char[] { '0' }).TrimEnd(new char[] { decimalSeparator });
                                }
                                break;
                            case EntityAttributeDataType.Currency:
                                {
                                    decimal amount = entityData.Currency(shortName);
                                    // A configured currency formatter wins; otherwise a new
                                    // default CurrencyFormatter is built for this one value.
                                    if (_currencyFormatter != null)
                                    {
                                        converted = _currencyFormatter.CurrencyToString(amount);
                                    }
                                    else
                                    {
                                        var formatter = new CurrencyFormatter();
                                        converted = formatter.CurrencyToString(amount);
                                    }
                                }
                                break;
                            case EntityAttributeDataType.Entity:
                                {
                                    // Entity attributes are rendered by entityToString, which
                                    // walks every related entity under shortName rather than only
                                    // one.
                                    converted = entityToString(entityMetadata, shortName, format, cultureCode);
                                }
                                break;
                            case EntityAttributeDataType.Boolean:
                                {
                                    bool value = entityData.Boolean(shortName);
                                    // Uses localized yes/no labels when a localizer was supplied.
                                    converted = boolToString(value);
                                }
                                break;
                            case EntityAttributeDataType.Guid:
                                {
                                    Guid value = entityData.Guid(shortName);
                                    converted = guidToString(value);
                                }
                                break;
                            case EntityAttributeDataType.Integer:
                                {
                                    long value = entityData.Integer(shortName);
                                    converted = integerToString(value);
                                }
                                break;
                            // Use the lookup list if one is present
                            case EntityAttributeDataType.Lookup:
                                {
                                    var value = entityData.String(shortName);
                                    converted = value;
                                    if (lookupList != null)
                                    {
                                        // The stored string is compared with each list value by
                                        // exact, case-sensitive equality; with no list values or
                                        // no match, the raw stored string is shown.
                                        var matchedValue = lookupList.Values()?.FirstOrDefault(v => v.Value() == value);
                                        converted = matchedValue?.Label() ?? value;
                                    }
                                }
                                break;
                            // Need to do this here otherwise a formatting error will be thrown.
                            case EntityAttributeDataType.AutoNumber:
                            // These text-like types are read as plain strings, and the format
                            // argument plays no part in them.
                            case EntityAttributeDataType.Encrypted:
                            case EntityAttributeDataType.EmailAddress:
                            case EntityAttributeDataType.PhoneNumber:
                            case EntityAttributeDataType.SocialNetwork:
                            case EntityAttributeDataType.Text:
                            case EntityAttributeDataType.TextTokenized:
                            case EntityAttributeDataType.UnlimitedText:
                            case EntityAttributeDataType.RichText:
                            case EntityAttributeDataType.Url:
                            case EntityAttributeDataType.AutoSequence:
                                {
                                    converted = entityData.String(shortName);
                                }
                                break;
                            case EntityAttributeDataType.Xml:
                                {
                                    converted = entityData.String(shortName);
                                }
                                break;
                            default:
                                {
                                    converted = entityData.String(shortName);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // dataType is not remapped on this path, so a caller that passed Default
                        // gets an empty string here even with useDefaults.
                        if (useDefaults)
                        {
                            switch (dataType)
                            {
                                case EntityAttributeDataType.Percentage:
                                    {
                                        // Zero is formatted with the caller's format, so format
                                        // "0.00" gives "0.00".
                                        converted = NumberValueToString(0, format);
                                    }
                                    break;
                                case EntityAttributeDataType.Number:
                                    {
                                        decimal number = entityMetadata.EntityData.Decimal(shortName);
                                        // Unlike the non-empty Number branch, this zero is not
                                        // trimmed, so format "0.00" yields "0.00" rather than "0".
                                        converted = NumberValueToString(0, format);
                                    }
                                    break;
                                case EntityAttributeDataType.Currency:
                                    {
                                        if (_currencyFormatter != null)
                                        {
                                            converted = _currencyFormatter.CurrencyToString(0);
                                        }
                                        else
                                        {
                                            var formatter = new CurrencyFormatter();
                                            converted = formatter.CurrencyToString(0);
                                        }
                                    }
                                    break;
                                case EntityAttributeDataType.Integer:
                                    // Integer defaults to a literal "0" with no formatting
                                    // applied.
                                    converted = "0";
                                    break;
                                default:
                                    converted = string.Empty;
                                    break;
                            }
                        }
                    }
                } , true);
            }

            return converted;
        }

        /// <summary>
        /// Maps stored attribute types to display types; String becomes Text, Decimal becomes
        /// Number, and any type not listed becomes Default, which the formatting switch treats as a
        /// plain string.
        /// </summary>
        private EntityAttributeDataType AttributeTypeToEntityAttributeDataType(AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.String:
                    return EntityAttributeDataType.Text;
                case AttributeType.Entity:
                    return EntityAttributeDataType.Entity;
                case AttributeType.Decimal:
                    return EntityAttributeDataType.Number;
                case AttributeType.Boolean:
                    return EntityAttributeDataType.Boolean;
                case AttributeType.Date:
                    return EntityAttributeDataType.Date;
                case AttributeType.Time:
                    return EntityAttributeDataType.Time;
                case AttributeType.DateTime:
                    return EntityAttributeDataType.DateTime;
                case AttributeType.Integer:
                    return EntityAttributeDataType.Integer;
                case AttributeType.Guid:
                    return EntityAttributeDataType.Guid;
                default:
                    return EntityAttributeDataType.Default;
            }
        }

        private string integerToString(long value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Uses the default Guid format: lowercase hex digits in 8-4-4-4-12 groups separated by
        /// hyphens.
        /// </summary>
        private string guidToString(Guid value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Without a localizer the result is .NET's "True" or "False"; with one, the Label_Yes or
        /// Label_No key is localized instead.
        /// </summary>
        private string boolToString(bool value)
        {
            if (_localize != null)
            {
                if (value == false)
                {
                    return _localize.Localize("Label_No");
                }
                else
                {
                    return _localize.Localize("Label_Yes");
                }
            }
            else return value.ToString();
        }

        /// <summary>
        /// With format Country only the country name for CountryCode in cultureCode is returned;
        /// otherwise Address1 and Address2 each take their own line when present, followed by City,
        /// StateProvinceCode and PostalCode on one line, so parts "A", "B", "C" give "A, B  C".
        /// </summary>
        private string formatAddress(EntityDataMetadata metadata, string format, string cultureCode = "en")
        {
            StringBuilder address = new StringBuilder();

            if (format == Formats.Country)
            {
                address.Append(AddressHelper.GetCountryNameFromCode(metadata.EntityData.String("CountryCode"), cultureCode));
            }
            else
            {
                StringBuilder combined = new StringBuilder();

                // ideally this should come from a resource file to support alternate locales
                // who's to say what format people in some other country use to display an address?
                if (!string.IsNullOrEmpty(metadata.EntityData.String("Address1")))
                    combined.AppendLine(metadata.EntityData.String("Address1"));
                if (!string.IsNullOrEmpty(metadata.EntityData.String("Address2")))
                    combined.AppendLine(metadata.EntityData.String("Address2"));
                // Each part carries its own trailing separator, so a missing City also drops its
                // comma and a missing state drops the two spaces; appending null adds nothing.
                combined.Append(!string.IsNullOrEmpty(metadata.EntityData.String("City")) ? metadata.EntityData.String("City") + ", " : null);
                combined.Append(!string.IsNullOrEmpty(metadata.EntityData.String("StateProvinceCode")) ? metadata.EntityData.String("StateProvinceCode") + "  " : null);
                combined.Append(!string.IsNullOrEmpty(metadata.EntityData.String("PostalCode")) ? metadata.EntityData.String("PostalCode") : null);

                address.Append(combined.ToString());
            }

            return address.ToString();
        }

        /// <summary>
        /// Concatenates text for every entity under attributeName, choosing the text by entity
        /// definition. Stamps and other entities are joined with ", " only when something is
        /// already written, while address text is appended with no separator of its own; an entity
        /// whose label fields are not strings adds nothing.
        /// </summary>
        private string entityToString(EntityDataMetadata metadata, string attributeName, string format, string cultureCode)
        {
            StringBuilder strEntities = new StringBuilder();

            foreach (EntityDataMetadata entityMetadata in metadata.Entities(attributeName))
            {
                switch (entityMetadata.EntityData.EntityDef())
                {
                    case "alnevan_Address.Address":
                        {
                            strEntities.Append(this.formatAddress(entityMetadata, format, cultureCode));
                        }
                        break;
                    case "alnevan_Stamp.alnevan_SignatureStamp":
                        {
                            if (entityMetadata.EntityData.IsString("StampedByLabel"))
                            {
                                if (strEntities.Length > 0)
                                    strEntities.Append(", ");
                                strEntities.Append(entityMetadata.EntityData.String("StampedByLabel"));
                            }
                        }
                        break;
                    default:
                        {
                            // A non-empty ContactCompanyLabel takes priority over ShortLabel;
                            // otherwise ShortLabel is used, even when it is empty.
                            if (entityMetadata.EntityData.IsString("ShortLabel") || entityMetadata.EntityData.IsString("ContactCompanyLabel"))
                            {
                                if (strEntities.Length > 0)
                                    strEntities.Append(", ");

                                // Special case where we need to use the ContactCompanyLabel
                                var label = entityMetadata.EntityData.IsString("ContactCompanyLabel") && !String.IsNullOrEmpty(entityMetadata.EntityData.String("ContactCompanyLabel"))
                                    ? entityMetadata.EntityData.String("ContactCompanyLabel")
                                    : entityMetadata.EntityData.String("ShortLabel");
                                strEntities.Append(label);
                            }
                        }
                        break;
                }
            }

            return strEntities.ToString();
        }

        /// <summary>
        /// Formats with the current culture; an empty format gives the general format, and since
        /// decimal keeps its scale, 12.50m becomes "12.50".
        /// </summary>
        private string NumberValueToString(decimal number, string format)
        {
            return number.ToString(format);
        }

        /// <summary>
        /// A null or empty format falls back to the current culture's short date pattern.
        /// </summary>
        private string dateToString(DateTime dateTime, string format)
        {
            if (!string.IsNullOrEmpty(format))
                return dateTime.ToString(format);
            else
                return dateTime.ToShortDateString();
        }

        /// <summary>
        /// A null or empty format falls back to ToShortDateTimeString on the converted value.
        /// </summary>
        private string dateTimeToString(DateTime dateTime, string format)
        {
            if (!string.IsNullOrEmpty(format))
                return dateTime.ToString(format);
            else
                return dateTime.ToShortDateTimeString();
        }

        /// <summary>
        /// Picks one resolved entity: the last when parameters holds key "entity" equal to "last"
        /// in any letter case, otherwise the first; on an empty sequence the result is null either
        /// way.
        /// </summary>
        private static EntityDataMetadata getEntityDataMetadata(IEnumerable<EntityDataMetadata> metadatas, IDictionary<string, string> parameters)
        {
            string whichEntity = null;
            if (parameters != null)
                parameters.TryGetValue("entity", out whichEntity);

            if (!string.IsNullOrEmpty(whichEntity) && whichEntity.ToLower() == "last")
            {
                if (metadatas == null)
                    return null;

                return metadatas.LastOrDefault();
            }
            else
                return metadatas.FirstOrDefault();
        }
    }
}
