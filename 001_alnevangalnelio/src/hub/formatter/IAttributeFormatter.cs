/*
 * Turns entity attribute values into display strings: the AttributeToString overloads locate a
 * value by attribute name or path and format it by data type, lookup list, format string and
 * culture, while the typed helpers format raw booleans, numbers, currency, dates and times.
 */
using alnevan.galnelio.currency;
using alnevan.galnelio.entity;
using alnevan.galnelio.formatter;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.view;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.formatter
{
    public interface IAttributeFormatter
    {
        CurrencyFormatter CurrencyFormatter { get; set; }
     CurrencyDefinition LegacyCurrencyDefinition { get; set; }
     bool LegacyShowCurrencySymbol { get; set; }
        string AttributeToString(EntityData entityData, string path, bool useDefault = false);
        string AttributeToString(EntityData entityData, string attributeName, AttributeType attributeType);
        string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType);
        string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, bool useDefaults = false);
        /// <summary>
        /// The fullest overload; cultureCode defaults to "en" and useDefaults to false when the
        /// caller omits them.
        /// </summary>
        string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, string format, LookupList lookupList, bool useDefaults = false, string cultureCode = "en");
        string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, string format, string cultureCode = "en");
        string AttributeToString(EntityData entityData, string path, IDictionary<string, string> parameters, string format);
        /// <summary>
        /// Also reports, through the out parameter, the data type found at the path, so a caller
        /// can act on the type of the value it just formatted.
        /// </summary>
        string AttributeToString(EntityData entityData, string path, IDictionary<string, string> parameters, string format, out EntityAttributeDataType attributeDataType, bool useDefault = false);
        string AttributeToString(EntityData entityData, string attributeName, LookupList lookupList);
        string AttributeToString(EntityData entityData, string path, out EntityAttributeDataType attributeDataType);
        string BoolToString(bool value);
        string CurrencyToString(decimal currencyValue);
        string DateTimeToString(DateTime dateTime, string format);
        string DateToString(DateTime dateTime, string format);
        string IntegerToString(long value, string format);
        /// <summary>
        /// The Legacy overloads take an EntityAttribute instead of an EntityData plus a name or
        /// path.
        /// </summary>
        string LegacyAttributeToString(EntityAttribute attribute);
        string LegacyAttributeToString(EntityAttribute attribute, string format);
        string NumberValueToString(decimal number, string format);
        string TimeToString(DateTime dateTime);
    }
}
