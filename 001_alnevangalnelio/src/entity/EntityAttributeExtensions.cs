/*
 * Maps EntityAttributeDataType values onto .NET types, XSD type names and type-family checks,
 * turns raw strings into typed attribute values, and pushes a data state down through an entity
 * tree. Each type method is its own switch or equality test on the enum, so each keeps its own
 * list of members and the lists differ between methods. GetAttributeValueFromString hands each
 * type to one of the private parsers at the end. Those parsers treat null, empty and unparsable
 * input alike and return either null or a fixed fallback, depending on the type.
 * ChangeDataStateOnEntity recurses through attributes whose values are EntitySets.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.galnelio.email;
using alnevan.galnelio.data;

namespace alnevan.galnelio.entity
{
    public static class EntityAttributeExtensions
    {
        /// <summary>
        /// Returns the CLR type that values of this data type are expected to hold. All three date
        /// and time types give DateTime, Integer gives long, the three numeric types give decimal,
        /// Entity gives EntitySet and the text-like group gives string. State and every member not
        /// listed, such as Encrypted or SocialNetwork, give null, so callers must handle a null
        /// Type.
        /// </summary>
        public static Type GetDotNetType(this EntityAttributeDataType dataType)
        {
            switch (dataType)
            {
                case (EntityAttributeDataType.Boolean):  // PlatformDataType.Boolean:
                    return typeof(bool);

                case (EntityAttributeDataType.Date):  // PlatformDataType.Date:
                case (EntityAttributeDataType.DateTime):  // PlatformDataType.DateTime:
                case (EntityAttributeDataType.Time):  // PlatformDataType.Time:
                    return typeof(DateTime);

                case (EntityAttributeDataType.Integer):  // PlatformDataType.Integer:
                    return typeof(long);

                case (EntityAttributeDataType.Currency):  // PlatformDataType.Currency:
                case (EntityAttributeDataType.Number):  // PlatformDataType.Number:
                case (EntityAttributeDataType.Percentage):  // PlatformDataType.Percentage:
                    return typeof(decimal);

                // AutoNumber, Guid, Xml and AccessLevel are all reported as string here, alongside
                // the plain text types.
                case (EntityAttributeDataType.AutoNumber):  // PlatformDataType.AutoNumber:
                case (EntityAttributeDataType.EmailAddress):  // PlatformDataType.EmailAddress:
                case (EntityAttributeDataType.Guid):  // PlatformDataType.Guid:
                case (EntityAttributeDataType.Lookup):  // PlatformDataType.Lookup:
                case (EntityAttributeDataType.PhoneNumber):  // PlatformDataType.PhoneNumber:
                case (EntityAttributeDataType.Text):  // PlatformDataType.Text:
                case (EntityAttributeDataType.TextTokenized):  // PlatformDataType.TextTokenized:
                case (EntityAttributeDataType.UnlimitedText):  // PlatformDataType.UnlimitedText:
                case (EntityAttributeDataType.RichText):  // PlatformDataType.RichText:
                case (EntityAttributeDataType.Url):  // PlatformDataType.Url:
                case (EntityAttributeDataType.Xml):  // PlatformDataType.Xml:
                case (EntityAttributeDataType.AutoSequence):
                case EntityAttributeDataType.AccessLevel:
                    return typeof(string);

                // Entity-typed attributes hold an EntitySet of child entities, which is also what
                // ChangeDataStateOnEntity expects to find in their Value.
                case (EntityAttributeDataType.Entity):
                    return typeof(EntitySet);

                case (EntityAttributeDataType.State):  // PlatformDataType.State:
                default:
                    return null;
            }
        }


        /// <summary>
        /// Gets whether the provided data type is a string data type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsString(this EntityAttributeDataType dataType)
        {
            // Membership is a fixed list, and State, Encrypted and SocialNetwork count as strings.
            // Boolean, the date and time types, the numeric types, Entity and any unlisted member
            // return false.
            switch (dataType)
            {
                case (EntityAttributeDataType.AutoNumber):
                case (EntityAttributeDataType.Encrypted):
                case (EntityAttributeDataType.EmailAddress):
                case (EntityAttributeDataType.Guid):
                case (EntityAttributeDataType.Lookup):
                case (EntityAttributeDataType.PhoneNumber):
                case (EntityAttributeDataType.SocialNetwork):
                case (EntityAttributeDataType.State):
                case (EntityAttributeDataType.Text):
                case (EntityAttributeDataType.TextTokenized):
                case (EntityAttributeDataType.UnlimitedText):
                case (EntityAttributeDataType.RichText):
                case (EntityAttributeDataType.Url):
                case EntityAttributeDataType.Xml:
                case EntityAttributeDataType.AutoSequence:
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is an integer type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsInteger(this EntityAttributeDataType dataType)
        {
            if (dataType == EntityAttributeDataType.Integer)
                return true;
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is a decimal type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsDecimal(this EntityAttributeDataType dataType)
        {
            // Percentage, Currency and Number form the decimal family, the same three that
            // GetDotNetType maps to decimal.
            if (dataType == EntityAttributeDataType.Percentage || dataType == EntityAttributeDataType.Currency || dataType == EntityAttributeDataType.Number)
                return true;
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is a boolean type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsBoolean(this EntityAttributeDataType dataType)
        {
            if (dataType == EntityAttributeDataType.Boolean)
                return true;
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is a time type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsTime(this EntityAttributeDataType dataType)
        {
            if (dataType == EntityAttributeDataType.Time)
                return true;
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is a date type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsDate(this EntityAttributeDataType dataType)
        {
            if (dataType == EntityAttributeDataType.Date)
                return true;
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is a datetime type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsDateTime(this EntityAttributeDataType dataType)
        {
            // Unlike IsDate and IsTime, this is true for all three of Date, DateTime and Time, so
            // it tests the whole date-and-time family.
            if (dataType == EntityAttributeDataType.DateTime || dataType == EntityAttributeDataType.Date || dataType == EntityAttributeDataType.Time)
                return true;
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is a guid type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsGuid(this EntityAttributeDataType dataType)
        {
            if (dataType == EntityAttributeDataType.Guid)
                return true;
            return false;
        }


        /// <summary>
        /// Gets whether the provided data type is a state type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool IsState(this EntityAttributeDataType dataType)
        {
            // True only for EntityLockState; the State member returns false here.
            if (dataType == EntityAttributeDataType.EntityLockState)
                return true;
            return false;
        }


        /// <summary>
        /// Gets the xsd type for the EntityAttributeDataType
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static string GetXmlSchemaType(this EntityAttributeDataType dataType)
        {
            // Returns the XSD simple type name without a namespace prefix. Every type not matched
            // earlier falls through to "string", so the result is never null. For example, Integer
            // gives "long", Percentage gives "decimal", and SocialNetwork reaches "string" through
            // the default.
            switch (dataType)
            {
                case (EntityAttributeDataType.Boolean):  // PlatformDataType.Boolean:
                    return "boolean";

                case (EntityAttributeDataType.Date):  // PlatformDataType.Date:
                    // Each date and time type maps to its own xsd type.
                    return "date";

                case (EntityAttributeDataType.DateTime):  // PlatformDataType.DateTime:
                    return "dateTime";

                case (EntityAttributeDataType.Time):  // PlatformDataType.Time:
                    return "time";

                case (EntityAttributeDataType.Integer):  // PlatformDataType.Integer:
                    return "long";

                case (EntityAttributeDataType.Currency):  // PlatformDataType.Currency:
                case (EntityAttributeDataType.Number):  // PlatformDataType.Number:
                case (EntityAttributeDataType.Percentage):  // PlatformDataType.Percentage:
                    return "decimal";

                case (EntityAttributeDataType.AutoNumber):  // PlatformDataType.AutoNumber:
                case (EntityAttributeDataType.Encrypted):  // PlatformDataType.Encrypted:
                case (EntityAttributeDataType.EmailAddress):  // PlatformDataType.EmailAddress:
                case (EntityAttributeDataType.Entity):  // PlatformDataType.Entity:
                case (EntityAttributeDataType.Guid):  // PlatformDataType.Guid:
                case (EntityAttributeDataType.Lookup):  // PlatformDataType.Lookup:
                case (EntityAttributeDataType.PhoneNumber):  // PlatformDataType.PhoneNumber:
                case (EntityAttributeDataType.Text):  // PlatformDataType.Text:
                case (EntityAttributeDataType.TextTokenized):  // PlatformDataType.TextTokenized:
                case (EntityAttributeDataType.UnlimitedText):  // PlatformDataType.UnlimitedText:
                case (EntityAttributeDataType.RichText):  // PlatformDataType.RichText:
                case (EntityAttributeDataType.Url):  // PlatformDataType.Url:
                case (EntityAttributeDataType.Xml):  // PlatformDataType.Xml:
                case (EntityAttributeDataType.AutoSequence):
                    return "string";

                case (EntityAttributeDataType.State):  // PlatformDataType.State:
                default:
                    return "string";
            }
        }


        /// <summary>
        /// Converts an attribute value string according to its data type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object GetAttributeValueFromString(this EntityAttributeDataType dataType,
            string value)
        {
            object retVal;

            // Failures do not throw; each type has its own fallback. Currency, Number and Integer
            // give null, the date types give DateTime.MinValue, Guid gives Guid.Empty, Percentage
            // gives 0 and Boolean gives false. Entity, State and unlisted types always give null,
            // whatever the input.
            switch (dataType)
            {
                case (EntityAttributeDataType.Boolean):  // PlatformDataType.Boolean:
                    retVal = getValueBoolean(value);
                    break;

                case (EntityAttributeDataType.Currency):  // PlatformDataType.Currency:
                    retVal = getValueCurrency(value);
                    break;

                case (EntityAttributeDataType.Date):  // PlatformDataType.Date:
                case (EntityAttributeDataType.DateTime):  // PlatformDataType.DateTime:
                case (EntityAttributeDataType.Time):  // PlatformDataType.Time:
                    retVal = getValueDateTime(value);
                    break;

                case (EntityAttributeDataType.EmailAddress):  // PlatformDataType.EmailAddress:
                    // Null or empty input is returned as it is, so an empty string stays empty
                    // rather than becoming null.
                    if (string.IsNullOrEmpty(value))
                    {
                        retVal = value;
                    }
                    else
                    {
                        // Any exception from EmailAddress.Parse is swallowed and turned into null.
                        // A successful parse keeps only the Address part of the result, not the
                        // text that was passed in.
                        try
                        {
                            retVal = EmailAddress.Parse(value).Address;
                        }
                        catch
                        {
                            retVal = null;
                        }
                    }
                    break;

                case (EntityAttributeDataType.Guid):  // PlatformDataType.Guid:
                    retVal = getValueGuid(value);
                    break;

                case (EntityAttributeDataType.Integer):  // PlatformDataType.Integer:
                    retVal = getValueInteger(value);
                    break;

                case (EntityAttributeDataType.Number):  // PlatformDataType.Number:
                    retVal = getValueNumber(value);
                    break;

                case (EntityAttributeDataType.Percentage):  // PlatformDataType.Percentage:
                    retVal = getValuePercentage(value);
                    break;

                case (EntityAttributeDataType.AutoNumber):  // PlatformDataType.AutoNumber:
                case (EntityAttributeDataType.Encrypted):  // PlatformDataType.Encrypted:
                case (EntityAttributeDataType.Lookup):  // PlatformDataType.Lookup:
                case (EntityAttributeDataType.PhoneNumber):  // PlatformDataType.PhoneNumber:
                case (EntityAttributeDataType.SocialNetwork):  // PlatformDataType.SocialNetwork:
                case (EntityAttributeDataType.Text):  // PlatformDataType.Text:
                case (EntityAttributeDataType.TextTokenized):  // PlatformDataType.TextTokenized:
                case (EntityAttributeDataType.UnlimitedText):  // PlatformDataType.UnlimitedText:
                case (EntityAttributeDataType.RichText):  // PlatformDataType.RichText:
                case (EntityAttributeDataType.Url):  // PlatformDataType.Url:
                case (EntityAttributeDataType.Xml):  // PlatformDataType.Xml:
                case (EntityAttributeDataType.AutoSequence):  // PlatformDataType.AutoSequence:
                    // Text-like types keep the input string unchanged, including null and empty.
                    retVal = value;
                    break;

                case (EntityAttributeDataType.State):  // PlatformDataType.State:
                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Recursively changes the data state of an entity attribute.
        /// </summary>
        /// <param name="galnelioEntity"></param>
        public static void ChangeDataStateOnEntity(this Entity galnelioEntity, DataState state = DataState.Modified)
        {
            // Every attribute of the entity gets the state, not only those with values.
            // Entity-typed attributes then pass the same state to each child entity of their
            // EntitySet, depth first.
            foreach (EntityAttribute currentAttribute in galnelioEntity.Attributes)
            {
                currentAttribute.DataState = state;

                if (currentAttribute.DataType == EntityAttributeDataType.Entity)
                {
                    // An Entity attribute whose value is null or not an EntitySet is skipped
                    // without error.
                    EntitySet valueAsEntitySet = currentAttribute.Value as EntitySet;
                    if (valueAsEntitySet != null)
                    {
                        foreach (Entity currentEntity in valueAsEntitySet)
                        {
                            ChangeDataStateOnEntity(currentEntity, state);
                        }
                    }
                }
            }
        }

        #region helper methods

        /// <summary>
        /// Matching is by substring after lowercasing, so "TRUE", "Yes" and "1" give true, as does
        /// any text containing one of them, such as "10". Null, empty and all other text give
        /// false, never null.
        /// </summary>
        private static bool getValueBoolean(string inputValue)
        {
            bool retVal = false;
            if (!string.IsNullOrEmpty(inputValue))
            {
                string v = inputValue.ToLower();
                if (v.Contains("true") || v.Contains("1") || v.Contains("yes"))
                    retVal = true;
                else
                    retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Parses with decimal.TryParse under the current culture, the same logic as
        /// getValueNumber. Null, empty or unparsable text gives null rather than zero.
        /// </summary>
        private static decimal? getValueCurrency(string inputValue)
        {
            decimal? retVal = null;

            if (!string.IsNullOrEmpty(inputValue))
            {
                decimal v;
                if (decimal.TryParse(inputValue, out v))
                    retVal = v;
            }
            return retVal;
        }

        /// <summary>
        /// DateTime.MinValue stands for no value here; null, empty and unparsable input all give
        /// it. Parsing follows the current culture.
        /// </summary>
        private static DateTime getValueDateTime(string inputValue)
        {
            DateTime retVal = DateTime.MinValue;

            if (!string.IsNullOrEmpty(inputValue))
            {
                if (DateTime.TryParse(inputValue, out retVal))
                    return retVal;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Guid.Empty is returned for null, empty or unparsable input.
        /// </summary>
        private static Guid getValueGuid(string inputValue)
        {
            Guid retVal = Guid.Empty;
            if (!string.IsNullOrEmpty(inputValue))
            {
                Guid v;
                if (Guid.TryParse(inputValue, out v))
                    retVal = v;
            }
            return retVal;
        }

        /// <summary>
        /// long.TryParse rejects fractions and values beyond the long range, so "3.5" and
        /// "9223372036854775808" both give null.
        /// </summary>
        private static long? getValueInteger(string inputValue)
        {
            long? retVal = null;

            if (!string.IsNullOrEmpty(inputValue))
            {
                long v;
                if (long.TryParse(inputValue, out v))
                    retVal = v;
            }
            return retVal;
        }

        private static decimal? getValueNumber(string inputValue)
        {
            decimal? retVal = null;

            if (!string.IsNullOrEmpty(inputValue))
            {
                decimal v;
                if (decimal.TryParse(inputValue, out v))
                    retVal = v;
            }
            return retVal;
        }

        /// <summary>
        /// Every percent sign is removed before parsing, so "12.5%" gives 12.5 in a culture that
        /// uses a period as its decimal separator. The number is not divided by 100, and failure
        /// gives 0, not null.
        /// </summary>
        private static decimal getValuePercentage(string inputValue)
        {
            decimal retVal = 0;

            if (!string.IsNullOrEmpty(inputValue))
            {
                decimal v;
                if (decimal.TryParse(inputValue.Replace("%", ""), out v))
                    retVal = v;
            }
            return retVal;
        }

        #endregion helper methods

    }
}
