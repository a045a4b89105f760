/*
 * Turns attribute values held on entity data into display strings for numbers, dates, currency,
 * linked records, booleans, lookups and text. The public AttributeToString overloads resolve a
 * path or attribute name on an EntityData and format either one entity from the result or, when
 * the "entity" parameter is "list", every resolved entity, optionally filtered by conditions and
 * grouped. entityAttributeToString is the central switch that sends each value type to the
 * per-type helpers. Those helpers share state fixed by the chosen constructor: a conversion
 * provider for dates, a localizer for yes/no labels, an invariant-culture flag and a currency
 * formatter, each with its own fallback when absent. The legacy methods format a standalone
 * EntityAttribute whose value is already typed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using alnevan.galnelio.address;
using alnevan.galnelio.currency;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.formatter;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.formatter
{
    /// <summary>
    /// Which constructor is used decides the output style: the parameterless one gives
    /// culture-based or invariant text, while the others add localized labels, provider-driven date
    /// formatting or platform currency formatting.
    /// </summary>
    public class AttributeFormatter : IAttributeFormatter
    {
        /// <summary>
        /// When set, date, time and date-time values are formatted through this provider instead of
        /// DateTime.ToString; only the third and fourth constructors assign it.
        /// </summary>
        private readonly IConversionProvider _conversionProvider;
        /// <summary>
        /// Maps resource keys to the yes and no labels; when null, booleans print as "True" or
        /// "False".
        /// </summary>
        private readonly Func<string, string> _localizer;
        /// <summary>
        /// Read only by LegacyAttributeToString for Currency values; the main formatting path never
        /// uses it.
        /// </summary>
        private readonly IFormatter _currencyPlatformFormatter;
        /// <summary>
        /// Only the parameterless-style constructor can set this, so it is false for every other
        /// constructor. Even when true, it applies only where no format string is given and no
        /// provider or currency formatter takes over.
        /// </summary>
        private readonly bool _useInvariantCulture;
        /// <summary>
        /// Used by CurrencyToString and by the zero default for empty currency attributes; when
        /// null, a new CurrencyFormatter is created on each call.
        /// </summary>
        private CurrencyFormatter _currencyFormatter;

        /// <summary>
        /// Can be replaced after construction; the new formatter is used by every later currency
        /// call on this instance.
        /// </summary>
        public CurrencyFormatter CurrencyFormatter
        {
            get { return _currencyFormatter; }
            set { _currencyFormatter = value; }
        }

        //kept for backwards compatibility
        public CurrencyDefinition LegacyCurrencyDefinition { get; set; }
        /// <summary>
        /// Together with LegacyCurrencyDefinition, this is read only when LegacyAttributeToString
        /// formats a Currency value and no platform formatter was supplied.
        /// </summary>
        public bool LegacyShowCurrencySymbol { get; set; }

        #region ctor

        /// <summary>
        /// Sets no localizer, provider or currency formatter, so booleans print as "True"/"False"
        /// and dates use DateTime formatting in either the current or the invariant culture.
        /// </summary>
        public AttributeFormatter(bool useInvariantCulture = false)
        {
            _useInvariantCulture = useInvariantCulture;
        }

        /// <summary>
        /// Leaves the invariant flag false and sets no provider, so only the legacy currency path
        /// behaves differently from the default.
        /// </summary>
        public AttributeFormatter(IFormatter currencyPlatformFormatter)
        {
            _currencyPlatformFormatter = currencyPlatformFormatter;
        }

        /// <summary>
        /// Supplies the localizer and conversion provider that switch booleans and dates to their
        /// localized forms; the invariant flag stays false.
        /// </summary>
        public AttributeFormatter(CurrencyFormatter currencyFormatter, Func<string, string> localizer, IConversionProvider conversionProvider)
        {
            _currencyFormatter = currencyFormatter;
            _conversionProvider = conversionProvider;
            _localizer = localizer;
        }

        /// <summary>
        /// Runs the platform-formatter constructor first, then adds the conversion provider for
        /// date formatting.
        /// </summary>
        public AttributeFormatter(IFormatter currencyPlatformFormatter,IConversionProvider conversionProvider) : this (currencyPlatformFormatter)
        {
            _conversionProvider = conversionProvider;
        }


        /// <summary>
        /// Maps the hub attribute type to the formatter's data type. No hub type maps to Currency,
        /// Percentage or Lookup, so those branches are reached only when a caller passes the data
        /// type explicitly; any unlisted type becomes Default, which later falls through to plain
        /// string output.
        /// </summary>
        private EntityAttributeDataType attributeTypeToEntityAttributeDataType(AttributeType attributeType)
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
        #endregion

        /// <summary>
        /// Discards the data type that the full path overload reports, passing no parameters and no
        /// format.
        /// </summary>
        public string AttributeToString(EntityData entityData, string path, bool useDefault = false)
        {
            EntityAttributeDataType dummy;
            return AttributeToString(entityData, path, null, string.Empty, out dummy, useDefault);
        }

        /// <summary>
        /// Like the overload above, but with caller parameters and format and no default value for
        /// empty attributes.
        /// </summary>
        public string AttributeToString(EntityData entityData, string path, IDictionary<string, string> parameters, string format)
        {
            EntityAttributeDataType dummy;
            return AttributeToString(entityData, path, parameters, format, out dummy);
        }

        /// <summary>
        /// Returns the detected data type to the caller; with no parameters, the first resolved
        /// entity is always the one formatted.
        /// </summary>
        public string AttributeToString(EntityData entityData, string path, out EntityAttributeDataType attributeDataType)
        {
            return AttributeToString(entityData, path, null, string.Empty, out attributeDataType);
        }

        /// <summary>
        /// Generates a string representation of the attribute at the end of the <paramref name="path"/> provided.
        /// </summary>
        /// <param name="entityData">Can be null</param>
        /// <param name="path">Can be null or empty</param>
        /// <param name="parameters">Can be null</param>
        /// <param name="format">Can be null or empty. Used to format numbers, dates and times.</param>
        /// <param name="attributeDataType">a return value that represents the EntityAttributeDataType of the attribute at the end of the path.</param>
        /// <param name="useDefault">whether to display a default value if the attribute is empty, false by default.</param>
        /// <returns></returns>
        public string AttributeToString(EntityData entityData, string path, IDictionary<string, string> parameters, string format, out EntityAttributeDataType attributeDataType, bool useDefault = false)
        {
            // These locals exist because an out parameter cannot be assigned inside a lambda; the
            // callback writes them and they are copied to the out parameter afterwards.
            var localAttributeDataType = EntityAttributeDataType.Default;
            var result = string.Empty;
            if (entityData != null && !string.IsNullOrEmpty(path))
            {
                // The callback receives the entities that the path resolves to, and the attribute
                // is then read from one of them by the path's last named part.
                entityData.Resolve(path, (entities) =>
                {
                    // Picks the first entity, or the last when parameters contain entity=last; an
                    // empty collection yields null and the result stays empty.
                    var entityItem = getEntity(entities, parameters);
                    var attributeName = ObjectNameHelper.GetLastNamedPart(path);
                    if (entityItem != null && !string.IsNullOrEmpty(attributeName) && entityItem.HasAttribute(attributeName, true))
                    {
                        var attributeType = entityItem.AttributeType(attributeName);
                        // For a filled attribute, the mapped type is both reported to the caller
                        // and passed on explicitly, so the by-name overload below does not need to
                        // look the type up again; parameters such as entity=list still apply
                        // there.
                        if (!entityItem.IsEmpty(attributeName))
                        {
                            localAttributeDataType = attributeTypeToEntityAttributeDataType(attributeType);
                            result = AttributeToString(entityItem, attributeName, localAttributeDataType, parameters, format, null);
                        }
                        else
                        {
                            //if value is empty and useDefaults is false - display empty string, else display 0 for decimals and integers
                            if (useDefault)
                            {
                                // An empty Decimal or Integer shows "0" only when useDefault is
                                // set; the reported data type stays Default in this branch because
                                // it is assigned only for filled values.
                                if (attributeType == AttributeType.Decimal || attributeType == AttributeType.Integer)
                                    result = "0";
                                else
                                    result = string.Empty;
                            }
                        }
                    }
                }, finalSegmentIsAttribute: true);
            }
            // Stays Default when entityData is null, the path is empty, nothing resolves, or the
            // attribute is missing or empty.
            attributeDataType = localAttributeDataType;
            return result;
        }

        /// <summary>
        /// Uses an empty format and the default culture code, so numbers and dates use their
        /// default string forms.
        /// </summary>
        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType)
        {
            return AttributeToString(entityData, attributeName, dataType, string.Empty);
        }

        /// <summary>
        /// Forces the Lookup type so the stored value is replaced by the matching label from
        /// lookupList, when one matches.
        /// </summary>
        public string AttributeToString(EntityData entityData, string attributeName, LookupList lookupList)
        {
            return AttributeToString(entityData, attributeName, EntityAttributeDataType.Lookup,  null, string.Empty, lookupList);
        }

        /// <summary>
        /// Converts the hub type first; unmapped hub types become Default and are resolved again
        /// from the entity during formatting.
        /// </summary>
        public string AttributeToString(EntityData entityData, string attributeName, AttributeType attributeType)
        {
            var dataType = attributeTypeToEntityAttributeDataType(attributeType);
            return AttributeToString(entityData, attributeName, dataType);
        }

        /// <summary>
        /// Generates a string representation of the entityAttribute passed or the attiribute name given and the dataType of such
        /// attribute
        /// </summary>
        /// <param name="entityData">Can be null</param>
        /// <param name="attributeName">Can be null or empty</param>
        /// <param name="dataType">Can be defauled using platform types</param>
        /// <param name="format">Can be null or empty. Used to format numbers, dates and times.</param>
        /// <param name="cultureCode"></param>
        /// <returns></returns>
        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, string format, string cultureCode = "en")
        {
            // Passes no parameters, so list mode, grouping and conditions never apply and only the
            // first resolved entity is formatted.
            return AttributeToString(entityData, attributeName, dataType, null, format, null, false, cultureCode);
        }
        /// <summary>
        /// Generates a string representation of the entityAttribute passed or the attiribute name given and the dataType of such
        /// attribute
        /// </summary>
        /// <param name="entityData">Can be null</param>
        /// <param name="attributeName">Can be null or empty</param>
        /// <param name="dataType">Can be defauled using platform types</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, bool useDefaults = false)
        {
            // Passes an empty format and no lookup list, so Lookup values show their raw stored
            // value.
            return AttributeToString(entityData, attributeName, dataType, parameters, string.Empty, null, useDefaults);
        }

        /// <summary>
        /// Generates a string representation of the entityAttribute passed or the attiribute name given and the dataType of such
        /// attribute
        /// </summary>
        /// <param name="entityData">Can be null</param>
        /// <param name="attributeName">Can be null or empty</param>
        /// <param name="dataType">Can be defauled using platform types</param>
        /// <param name="parameters">Can be null</param>
        /// <param name="format">Can be null or empty. Used to format numbers, dates and times.</param>
        /// <returns></returns>
        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, string format, LookupList lookupList, bool useDefaults = false, string cultureCode = "en")
        {
            // Returns an empty string when the name is empty, the data is null or the name
            // resolves to nothing.
            var result = string.Empty;
            if (!string.IsNullOrEmpty(attributeName) && entityData != null)
            {
                entityData.Resolve(attributeName, (entities) =>
                {
                    // List mode is chosen by entity=list in any letter case. The delimiter
                    // defaults to a comma, and the word "newline" in any case becomes an HTML line
                    // break, so list output is meant for HTML rendering.
                    if (parameters?.ContainsKey("entity") == true && parameters["entity"].ToLower() == "list")
                    {
                        var delimiter = ",";

                        if (parameters.ContainsKey("delimiter"))
                            delimiter = parameters["delimiter"];

                        if (delimiter.ToLower().Equals("newline"))
                            delimiter = "<br>";
                        
                        // With groupby, items are split into labelled groups; without it, every
                        // matching entity is joined into one delimited string.
                        if (parameters?.ContainsKey("groupby") == true)
                        {
                            result = processEntitySetGrouping(entities, delimiter, attributeName, dataType, parameters, format, lookupList, useDefaults, cultureCode);
                        }
                        else
                        {
                            result = processEntitySet(entities, delimiter, attributeName, dataType, parameters, format, lookupList, useDefaults, cultureCode);
                        }
                    }
                    else
                    {
                        //default behaviour is to only evaluate the first item in the collection. 
                        var entityItem = getEntity(entities, parameters);
                        // entityItem may be null here; entityAttributeToString then returns empty
                        // text or the type's default.
                        result = entityAttributeToString(entityItem, attributeName, dataType, format, lookupList, useDefaults, cultureCode);
                    }
                }, finalSegmentIsAttribute: true);
            }
            return result;
        }

        /// <summary>
        /// Groups the entities by the string value of the groupby attribute, sorted by that value
        /// with the default string comparer. Each group writes the optional groupbylabel, the key,
        /// a line break, the joined items and the optional group delimiter. For groups "A" (items
        /// x, y) and "B" (item z) with delimiter "," and groupdelimiter "newline", the output is
        /// "A&lt;br&gt;x,y&lt;br&gt;&lt;br&gt;B&lt;br&gt;z&lt;br&gt;".
        /// </summary>
        private string processEntitySetGrouping(IEnumerable<EntityData> entities, string delimiter, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, string format, LookupList lookupList, bool useDefaults, string cultureCode)
        {

            var returnString = new StringBuilder(string.Empty);
            var groupByAttribute = parameters["groupby"];
            var grouping = entities.GroupBy(ed => ed.String(groupByAttribute))
                .OrderBy(g => g.Key);
            foreach (var group in grouping)
            {
                // A group header is written even when conditions or empty values leave its item
                // list blank.
                if (parameters != null && parameters.ContainsKey("groupbylabel"))
                {
                    returnString.Append(parameters["groupbylabel"]);
                }
                returnString.Append(group.Key);
                returnString.Append("<br>");
                returnString.Append(processEntitySet(group, delimiter, attributeName, dataType, parameters, format, lookupList, useDefaults, cultureCode));
                if (parameters != null && parameters.ContainsKey("groupdelimiter"))
                {
                    var overridenGroupDelimiter = parameters["groupdelimiter"];
                    if (overridenGroupDelimiter.ToLower().Equals("newline"))
                    {
                        // Two breaks separate groups, but only one follows the group whose key
                        // equals the last key in sorted order.
                        var numberOfBreaks = group.Key == grouping.Last().Key ? 1 : 2;
                        overridenGroupDelimiter =
                            string.Concat(Enumerable.Repeat("<br>", numberOfBreaks));
                    }
                    returnString.Append(overridenGroupDelimiter);
                }
            }
            return returnString.ToString();
        }

        /// <summary>
        /// Joins the formatted attribute of each entity that passes the optional conditions.
        /// conditionpath and andconditionpath each build a DataCondition, defaulting to EqualTo,
        /// and when both are present they are combined so that an entity must satisfy both.
        /// </summary>
        private string processEntitySet(IEnumerable<EntityData> entities, string delimiter, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, string format, LookupList lookupList, bool useDefaults, string cultureCode)
        {
            var returnString = new StringBuilder(string.Empty);
            Condition condition = null;
            if (parameters != null && parameters.ContainsKey("conditionpath"))
            {
                var conditionType = DataConditionType.EqualTo;
                // A missing or unparsable condition type leaves the type at EqualTo.
                if (parameters.ContainsKey("conditiontype"))
                    Enum.TryParse(parameters["conditiontype"], out conditionType);
                var dataCondition = new DataCondition().Path(parameters["conditionpath"]).ConditionType(conditionType);
                if (parameters.ContainsKey("conditionvalue"))
                {
                    var conditionValue = parameters["conditionvalue"];
                    // An empty conditionvalue is not set on the condition, so the condition is
                    // built with a path and type only.
                    if (!string.IsNullOrEmpty(conditionValue))
                        dataCondition = dataCondition.Value(conditionValue);
                }
                condition = dataCondition;
            }
            if (parameters != null && parameters.ContainsKey("andconditionpath"))
            {
                // Parsed the same way as the first condition, so a missing or unparsable
                // andconditiontype also leaves EqualTo.
                var andConditionType = DataConditionType.EqualTo;
                if (parameters.ContainsKey("andconditiontype"))
                    Enum.TryParse(parameters["andconditiontype"], out andConditionType);
                var andCondition = new DataCondition().Path(parameters["andconditionpath"]).ConditionType(andConditionType);
                if (parameters.ContainsKey("andconditionvalue"))
                {
                    var andConditionValue = parameters["andconditionvalue"];
                    if (!string.IsNullOrEmpty(andConditionValue))
                        andCondition = andCondition.Value(andConditionValue);
                }
                // With only an and-condition, it is used on its own instead of being wrapped with
                // a missing first condition.
                if (condition == null)
                    condition = andCondition;
                else
                    condition = new AllOfCondition(new Condition[] { condition, andCondition });
            }
            // Returned in place of the joined text only when nothing was appended, for example
            // when every entity was filtered out or formatted to empty.
            string emptyValue = null;
            if (parameters != null && parameters.ContainsKey("emptyvalue"))
                emptyValue = parameters["emptyvalue"];
            foreach (var entityData in entities)
            {
                //bail out if a condition exists and evaluates to false
                if (condition != null && !ConditionEvaluator.Evaluate(condition, entityData))
                    continue;

                var itemString = entityAttributeToString(entityData, attributeName, dataType, format, lookupList, useDefaults, cultureCode);
                // Skipping empty items keeps the output free of doubled delimiters such as "a,,b".
                if (string.IsNullOrEmpty(itemString)) continue;

                // The delimiter goes only between items, never before the first or after the last.
                if (returnString.Length > 0)
                    returnString.Append(delimiter);

                returnString.Append(itemString);
            }

            if (returnString.Length == 0 && !string.IsNullOrEmpty(emptyValue))
            {
                return emptyValue;
            }

            return returnString.ToString();
        }

        /// <summary>
        /// Formats one attribute of one entity according to dataType. Filled attributes go through
        /// the type switch; missing or empty ones, or a null entity, produce type defaults only
        /// when useDefaults is true and an empty string otherwise.
        /// </summary>
        private string entityAttributeToString(
            EntityData entity,
            string attributeName,
            EntityAttributeDataType dataType,
            string format,
            LookupList lookupList,
            bool useDefaults,
            string cultureCode)
        {
            //by the time we get here, we should have checked for a multiple valued attributes.  So what ever came in as a delimited atrribute name was parsed with that logic.
            var result = string.Empty;
            // The name may be a full path; only its last named part is read from this entity.
            var lastPartOfAttributeName = ObjectNameHelper.GetLastNamedPart(attributeName);
            if (entity != null && entity.HasAttribute(lastPartOfAttributeName, true) && !entity.IsEmpty(lastPartOfAttributeName))
            {
                //if no dataType is given, we need to find an AttributeType in the hub and convert to the EntityAttributeDataType
                if (dataType == EntityAttributeDataType.Default)
                {
                    var hubAttributeType = entity.AttributeType(lastPartOfAttributeName);
                    dataType = attributeTypeToEntityAttributeDataType(hubAttributeType);
                }

                switch (dataType)
                {
                    case EntityAttributeDataType.Date:
                        var date = entity.Date(lastPartOfAttributeName);
                        result = DateToString(date, format);
                        break;
                    case EntityAttributeDataType.Time:
                        var time = entity.Time(lastPartOfAttributeName);
                        result = TimeToString(time);
                        break;
                    case EntityAttributeDataType.DateTime:
                        var dateTime = entity.DateTime(lastPartOfAttributeName);
                        result = DateTimeToString(dateTime, format);
                        break;
                    // Percentage is formatted like Number but without the trailing-zero trimming
                    // below.
                    case EntityAttributeDataType.Percentage:
                        var percentage = entity.Decimal(lastPartOfAttributeName);
                        result = NumberValueToString(percentage, format);
                        break;
                    case EntityAttributeDataType.Number:
                        var number = entity.Decimal(lastPartOfAttributeName);
                        result = NumberValueToString(number, format);
                        // An explicit format is respected as is; the trimming below applies only
                        // to the default output.
                        if (!string.IsNullOrEmpty(format))
                            break;

                        // Trimming uses the first character of the current culture's decimal
                        // separator. In a culture using ".", 12.500 becomes "12.5" and 3.000
                        // becomes "3.", then "3".
                        var decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
                        // Without a separator there is nothing to trim, so "100" is never reduced
                        // to "1".
                        if (!result.Contains(decimalSeparator))
                            break;

                        result = result.TrimEnd('0').TrimEnd(decimalSeparator);
                        break;
                    case EntityAttributeDataType.Currency:
                        var currencyValue = entity.Currency(lastPartOfAttributeName);
                        result = CurrencyToString(currencyValue);
                        break;
                    // The value is a set of linked entities, which entityToString renders as
                    // address text or comma-separated labels.
                    case EntityAttributeDataType.Entity:
                        result = entityToString(entity, lastPartOfAttributeName, format, cultureCode);
                        break;
                    case EntityAttributeDataType.Boolean:
                        result = BoolToString(entity.Boolean(lastPartOfAttributeName));
                        break;
                    case EntityAttributeDataType.Guid:
                        result = guidToString(entity.Guid(lastPartOfAttributeName));
                        break;
                    case EntityAttributeDataType.Integer:
                        result = IntegerToString(entity.Integer(lastPartOfAttributeName), format);
                        break;
                    // Shows the label of the first list entry whose value equals the stored
                    // string; with no list or no match, the raw stored value is shown.
                    case EntityAttributeDataType.Lookup:
                        result = entity.String(lastPartOfAttributeName);
                        if (lookupList != null)
                        {
                            var lookupValue =
                                lookupList.Values()?.FirstOrDefault(v => v.Value() == result);
                            result = lookupValue?.Label() ?? result;
                        }
                        break;
                    case EntityAttributeDataType.AutoNumber:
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
                        result = entity.String(lastPartOfAttributeName);
                        break;
                    case EntityAttributeDataType.Xml:
                        result = entity.String(lastPartOfAttributeName);
                        break;
                    default:
                        result = entity.String(lastPartOfAttributeName);
                        break;
                }
            }
            else if(useDefaults)
            {
                switch (dataType)
                {
                    case EntityAttributeDataType.Percentage:
                        result = NumberValueToString(0, format);
                        break;
                    case EntityAttributeDataType.Number:
                        result = NumberValueToString(0, format);
                        break;
                    case EntityAttributeDataType.Currency:
                        // A zero amount goes through the configured formatter or, when none is
                        // set, a new default CurrencyFormatter.
                        if (_currencyFormatter != null)
                        {
                            result = _currencyFormatter.CurrencyToString(0);
                        }
                        else
                        {
                            var formatter = new CurrencyFormatter();
                            result = formatter.CurrencyToString(0);
                        }
                        break;
                    case EntityAttributeDataType.Integer:
                        // Integers get a literal "0" and not the format-driven text used for
                        // Number and Percentage.
                        result = "0";
                        break;
                    case EntityAttributeDataType.Lookup:
                    default:
                        result = string.Empty;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// The invariant culture is used only when no format is given; otherwise the current
        /// culture applies, and a null or empty format gives the general form. For example, 1234
        /// with "N0" gives "1,234" in a culture that groups thousands with commas.
        /// </summary>
        public string IntegerToString(long value, string format)
        {
            if (string.IsNullOrEmpty(format) && _useInvariantCulture)
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }
            return value.ToString(format);
        }

        private string guidToString(Guid value)
        {
            return value.ToString();
        }

        /// <summary>
        /// With a localizer, true and false map to the "Label_Yes" and "Label_No" resource keys;
        /// without one, bool.ToString gives "True" or "False".
        /// </summary>
        public string BoolToString(bool value)
        {
            if (_localizer == null)
            {
                return value.ToString();
            }

            if (!value)
                return _localizer("Label_No");
            return _localizer("Label_Yes");
        }

        /// <summary>
        /// Format values understood by the address formatting; passing Country as the format prints
        /// only the country name.
        /// </summary>
        public class Formats
        {
            public const string Country = "Country";
        }

        /// <summary>
        /// Builds address text from the address entity's string attributes. Address1 and Address2
        /// each end with a line break. A country code of "GB" then adds "Town, ", other codes add
        /// "City, " and the state or province code plus two spaces, and the postal code comes last.
        /// For example, "1 Main St", "Springfield", "IL", "62701" gives "1 Main St" followed by a
        /// line break and "Springfield, IL  62701".
        /// </summary>
        private string formatAddress(EntityData entity, string format, string cultureCode = "en")
        {
            var addressString = new StringBuilder();
            if (format == Formats.Country)
            {
                // The culture code is passed on so the country name can be returned in that
                // language.
                addressString.Append(AddressHelper.GetCountryNameFromCode(entity.String("CountryCode"), cultureCode));
            }
            else
            {
                var tempAddressString = new StringBuilder();
                if (!string.IsNullOrEmpty(entity.String("Address1")))
                    tempAddressString.AppendLine(entity.String("Address1"));

                if (!string.IsNullOrEmpty(entity.String("Address2")))
                    tempAddressString.AppendLine(entity.String("Address2"));

                if (entity.String("CountryCode") == "GB")
                    tempAddressString.Append(!string.IsNullOrEmpty(entity.String("Town")) ? entity.String("Town") + ", " : null);
                else
                {
                    tempAddressString.Append(!string.IsNullOrEmpty(entity.String("City")) ? entity.String("City") + ", " : null);
                    tempAddressString.Append(!string.IsNullOrEmpty(entity.String("StateProvinceCode")) ? entity.String("StateProvinceCode") + "  " : null);
                }
                tempAddressString.Append(!string.IsNullOrEmpty(entity.String("PostalCode")) ? entity.String("PostalCode") : null);
                addressString.Append(tempAddressString.ToString());
            }
            return addressString.ToString();
        }

        /// <summary>
        /// Renders every linked entity by its entity definition. Address entities are appended with
        /// no separator, while signature stamps, files and other entities add their label after ",
        /// " when text is already present. Entities without the expected string label are skipped.
        /// </summary>
        private string entityToString(EntityData entityData, string attributeName, string format, string cultureCode)
        {
            var entityString = new StringBuilder();
            var subEntities = entityData.Entities(attributeName);
            foreach (var item in subEntities)
            {
                switch (item.EntityDef())
                {
                    case "alnevan_Address.Address":
                        entityString.Append(formatAddress(item, format, cultureCode));
                        continue;
                    case "alnevan_Stamp.alnevan_SignatureStamp":
                        if (!item.IsString("StampedByLabel"))
                            continue;
                        else
                        {
                            if (entityString.Length > 0)
                                entityString.Append(", ");
                            entityString.Append(item.String("StampedByLabel"));
                        }
                        continue;
                    case "alnevan_Core.alnevan_File":
                        if (!item.IsString("ShortLabel"))
                        {
                            continue;
                        }
                        else
                        {
                            if (entityString.Length > 0)
                                entityString.Append(", ");
                            entityString.Append(item.String("ShortLabel"));
                        }
                        continue;
                    default:
                        // Because && binds tighter than ||, an entity qualifies when it has a
                        // string ShortLabel, or when it is a contact-like entity with a string
                        // company label.
                        if (item.IsString("ShortLabel") ||
                            checkContactCompanyLabel(item) &&
                            item.IsString("ContactCompanyLabel"))
                        {
                            if (entityString.Length > 0)
                                entityString.Append(", ");
                            // A non-empty company label wins for contact-like entities; otherwise
                            // ShortLabel is used.
                            var companyLabel =
                                checkContactCompanyLabel(item) &&
                                item.IsString("ContactCompanyLabel") &&
                                !String.IsNullOrEmpty(
                                    item.String("ContactCompanyLabel"))
                                    ? item.String("ContactCompanyLabel")
                                    : item.String("ShortLabel");
                            entityString.Append(companyLabel);
                        }
                        continue;
                }
            }

            return entityString.ToString();
        }

        /// <summary>
        /// True only for the two entity definitions, contact and message participant, whose company
        /// label is preferred over ShortLabel.
        /// </summary>
        private bool checkContactCompanyLabel(EntityData entityData)
        {
            return entityData.EntityDef() == "alnevan_PeopleManager.alnevan_Contact" ||
                   entityData.EntityDef() == "alnevan_MessageManager.alnevan_MessageParticipant";
        }

        /// <summary>
        /// Same rule as IntegerToString: the invariant culture only without a format, otherwise the
        /// current culture with the given format.
        /// </summary>
        public string NumberValueToString(decimal number, string format)
        {
            if (string.IsNullOrEmpty(format) && _useInvariantCulture)
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return number.ToString(format);
        }

        /// <summary>
        /// Without a provider, formats with the invariant or the current culture, using the short
        /// date form when no format is given. With a provider, the value is formatted without
        /// converting from UTC, unlike DateTimeToString and TimeToString.
        /// </summary>
        public string DateToString(DateTime dateTime, string format = null)
        {
            if (_conversionProvider == null)
            {
                if (_useInvariantCulture)
                {
                    if (!string.IsNullOrEmpty(format))
                    {
                        return dateTime.ToString(format, CultureInfo.InvariantCulture);
                    }
                    return dateTime.ToShortDateInvariantString();
                }
                if (!string.IsNullOrEmpty(format))
                {
                    return dateTime.ToString(format);
                }
                return dateTime.ToShortDateString();
            }
            //this probably should not be conversionProvider.ConvertDateTimeToLocal.  date box results are provided in UTC date time format
            //so we know they have been converted to local machine time
            if (!string.IsNullOrEmpty(format))
            {
                return _conversionProvider.FormatDateTime(dateTime, format);
            }
            return _conversionProvider.FormatDateTime(dateTime, DateHelper.DateTimeFormat.DateShort);
        }

        /// <summary>
        /// Without a provider, behaves like DateToString but with the short date-and-time form.
        /// With a provider, the value is treated as UTC and converted to local time before
        /// formatting.
        /// </summary>
        public string DateTimeToString(DateTime dateTime, string format)
        {
            if (_conversionProvider == null)
            {
                if (_useInvariantCulture)
                {
                    if (!string.IsNullOrEmpty(format))
                    {
                        return dateTime.ToString(format, CultureInfo.InvariantCulture);
                    }
                    return dateTime.ToShortDateTimeInvariantString();
                }
                if (!string.IsNullOrEmpty(format))
                {
                    return dateTime.ToString(format);
                }
                return dateTime.ToShortDateTimeString();
            }
            dateTime = _conversionProvider.ConvertUtcDateTimeToLocal(dateTime);
            if (!string.IsNullOrEmpty(format))
            {
                return _conversionProvider.FormatDateTime(dateTime, format);
            }
            return _conversionProvider.FormatDateTime(dateTime, DateHelper.DateTimeFormat.DateTimeShort);
        }

        /// <summary>
        /// Takes no format, so output is always the short time form; with a provider, the value is
        /// converted from UTC to local time first.
        /// </summary>
        public string TimeToString(DateTime dateTime)
        {
            if (_conversionProvider == null)
            {
                if (_useInvariantCulture)
                {
                    return dateTime.ToShortTimeInvariantString();
                }
                return dateTime.ToShortTimeString();
            }
            dateTime = _conversionProvider.ConvertUtcDateTimeToLocal(dateTime);
            return _conversionProvider.FormatDateTime(dateTime, DateHelper.DateTimeFormat.TimeShort);
        }

        /// <summary>
        /// Returns the last entity only when the "entity" parameter equals "last" in any letter
        /// case; any other value, including "list", or a missing parameter picks the first entity.
        /// </summary>
        private static EntityData getEntity(IEnumerable<EntityData> entities,
            IDictionary<string, string> parameters)
        {
            string entityParameter = null;
            parameters?.TryGetValue("entity", out entityParameter);

            if (!string.IsNullOrEmpty(entityParameter) && entityParameter.ToLower() == "last")
            {

                return entities?.LastOrDefault();
            }
            return entities.FirstOrDefault();
        }

        /// <summary>
        /// Tries the configured formatter first, then invariant "C" formatting when the flag is
        /// set, and finally a new default CurrencyFormatter. Invariant output uses the generic
        /// currency sign, so 12.5 becomes "¤12.50".
        /// </summary>
        public string CurrencyToString(decimal currencyValue)
        {
            if (_currencyFormatter != null)
            {
                return _currencyFormatter.CurrencyToString(currencyValue);
            }

            if (_useInvariantCulture)
            {
                return currencyValue.ToString("C", CultureInfo.InvariantCulture);
            }
            var formatter = new CurrencyFormatter();
            return formatter.CurrencyToString(currencyValue);
        }

        #region legacy methods

        // kept for backwards compat when mweb was using it
        public string LegacyAttributeToString(EntityAttribute attribute)
        {
            // Formats with an empty format, so numbers and dates use their default string forms.
            return LegacyAttributeToString(attribute, string.Empty);
        }

        // kept for backwards compat when mweb was using it
        public string LegacyAttributeToString(EntityAttribute attribute, string format)
        {
            // A null attribute or value always gives an empty string, before any type-specific
            // handling.
            if (attribute == null || attribute.Value == null)
            {
                return string.Empty;
            }

            object attributeValue = attribute.Value;

            // Each branch unboxes the stored value to the type expected for its data type; a value
            // boxed as a different type, such as an int for Integer, which expects a long, throws
            // InvalidCastException.
            switch (attribute.DataType)
            {
                case EntityAttributeDataType.Date:
                    var date = (DateTime)attributeValue;
                    return DateToString(date, format);
                case EntityAttributeDataType.Time:
                    var time = (DateTime)attributeValue;
                    return TimeToString(time);
                case EntityAttributeDataType.DateTime:
                    var dateTime = (DateTime)attributeValue;
                    return DateTimeToString(dateTime, format);
                case EntityAttributeDataType.Number:
                    var number = (decimal)attributeValue;
                    return NumberValueToString(number, format);
                case EntityAttributeDataType.Currency:
                    var currencyValue = (decimal)attributeValue;
                    if (_currencyPlatformFormatter != null)
                    {
                        //this is the legacy implementation, where currency formatting was handled by the platform, we still have Lcid wherever the attribbutu is passed
                        return _currencyPlatformFormatter.Format(format, currencyValue, _currencyPlatformFormatter);
                    }
                    // A new formatter is built on each call from the two legacy properties, so
                    // changes to them apply to the next call.
                    var currencyFormatter = new CurrencyFormatter(LegacyCurrencyDefinition, LegacyShowCurrencySymbol);
                    return currencyFormatter.CurrencyToString(currencyValue);
                case EntityAttributeDataType.Entity:
                    var entitySet = attributeValue as EntitySet;
                    return legacyEntityToString(entitySet);
                case EntityAttributeDataType.Boolean:
                    return BoolToString(attributeValue != null && (bool)attributeValue);
                case EntityAttributeDataType.Guid:
                    return guidToString(attributeValue == null ? Guid.Empty : (Guid)attributeValue);
                case EntityAttributeDataType.Integer:
                    return IntegerToString(attributeValue == null ? 0 : (long)attributeValue, format);
                case EntityAttributeDataType.AutoNumber:
                case EntityAttributeDataType.Encrypted:
                case EntityAttributeDataType.EmailAddress:
                // Lookup values are returned raw here, with no label mapping as in the main path.
                case EntityAttributeDataType.Lookup:
                case EntityAttributeDataType.PhoneNumber:
                case EntityAttributeDataType.SocialNetwork:
                case EntityAttributeDataType.Text:
                case EntityAttributeDataType.TextTokenized:
                case EntityAttributeDataType.UnlimitedText:
                case EntityAttributeDataType.Url:
                case EntityAttributeDataType.AutoSequence:
                    return attributeValue as string ?? string.Empty;
                case EntityAttributeDataType.RichText:
                    // When a rich text context is current for the thread, it formats the text;
                    // otherwise the raw string is returned.
                    return ThreadContext<RichTextFormatterContext>.Current == null
                        ? attributeValue as string ?? string.Empty
                        : ThreadContext<RichTextFormatterContext>.Current.Format(attributeValue as string);
                case EntityAttributeDataType.Xml:
                    return attributeValue != null ? attributeValue.ToString() : string.Empty;
                default:
                    return attributeValue.ToString();
            }
        }

        // kept for backwards compat when mweb was using it
        private string legacyEntityToString(EntitySet entitySet)
        {
            // Returns the first value of the first entity's first attribute as text, or an empty
            // string when there is no entity, attribute or value.
            var entity = entitySet.FirstOrDefault();
            return entity?.Attributes.FirstOrDefault()?.Value?.ToString() ?? string.Empty;
        }

        #endregion
    }
}
