using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using alnevan.galnelio.currency;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.utility
{
    public static class CurrencyHelper
    {
        private static string[] validNumericCharacters = new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
        private static string[] negativePatternStrings = new[] {
            "({0}n)",
            "-{0}n",
            "{0}-n",
            "{0}n-",
            "(n{0})",
            "-n{0}",
            "n-{0}",
            "n{0}-",
            "-n {0}",
            "-{0} n",
            "n {0}-",
            "{0} n-", "{0} -n",
            "n- {0}",
            "({0} n)",
            "(n {0})"
        };
        private const int _standardPositivePattern = 0;
        private const int _rightToLeftPositivePattern = 3;
        private const int _standardNegativePattern = 0;
        private const int _rightToLeftNegativePattern = 5;

        /// <summary>
        /// Converts a custom format currency string to a decimal
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The decimal or null if conversion not possible</returns>
        public static decimal? GetDecimalFromCurrencyString(string value)
        {
            decimal? result = null;
            TryParseDecimalFromCurrencyString(value, out result);

            return result;
        }

        /// <summary>
        /// Scrubs given currency string for all non-valid currency characters and returns the remaining valid characters.
        /// Dynamically determines validty of the given input based on current culture format settings, as well as custom currency details.
        /// </summary>
        /// <param name="currencyStringValue"></param>
        /// <param name="currencyDefinition"></param>
        /// <returns></returns>
        public static string RemoveInvalidCurrencyCharacters(string currencyStringValue, CurrencyDefinition currencyDefinition)
        {
            var validChars = new StringBuilder();
            string result = string.Empty;

            if (!string.IsNullOrEmpty(currencyStringValue))
            {
                var cultureInfo = getNativeCultureInfo();

                string[] numericCharacters = null;
                numericCharacters = validNumericCharacters.Union(cultureInfo.NumberFormat.NativeDigits).ToArray();

                var currencySymbol = currencyDefinition.Symbol();
                var decimalSeparator = cultureInfo.NumberFormat.CurrencyDecimalSeparator;
                var groupSeparator = cultureInfo.NumberFormat.CurrencyGroupSeparator;
                var negativeSymbol = cultureInfo.NumberFormat.NegativeSign;

                var negativePatternIndex = cultureInfo.NumberFormat.CurrencyNegativePattern;

                // Falls back to the first pattern when the culture's CurrencyNegativePattern index
                // is outside the table.
                var negativePattern = string.Format(negativePatternStrings[_standardNegativePattern], currencySymbol);

                if (negativePatternIndex >= 0 && negativePatternIndex < negativePatternStrings.Length)
                {
                    negativePattern = string.Format(negativePatternStrings[negativePatternIndex], currencySymbol);
                }

                //
                // Currency symbol, n and - are stripped from the negative pattern
                // to leave the other characters that are valid in the pattern
                //
                negativePattern = negativePattern
                    .Replace(currencySymbol, "")
                    .Replace("n", "")
                    .Replace("-", "");

                for (int i = 0; i < currencyStringValue.Length; i++)
                {
                    var currentChar = currencyStringValue[i].ToString();

                    if (isValidCurrencyCharacter(currentChar, numericCharacters, currencySymbol, decimalSeparator, groupSeparator, negativeSymbol, negativePattern))
                    {
                        validChars.Append(currentChar);
                    }
                }

                result = validChars.ToString();
            }

            return result;
        }

        private static bool isValidCurrencyCharacter(string character, IEnumerable<string> numericCharacters, string currencySymbol, string decimalSeparator, string groupSeparator, string negativeSymbol, string negativePattern)
        {
            var result = false;

            if (numericCharacters.Contains(character))
            {
                result = true;
            }
            else if (currencySymbol.Contains(character))
            {
                result = true;
            }
            else if (decimalSeparator.Contains(character))
            {
                result = true;
            }
            else if (groupSeparator.Contains(character))
            {
                result = true;
            }
            else if (negativeSymbol.Contains(character))
            {
                result = true;
            }
            else if (negativePattern.Contains(character))
            {
                result = true;
            }

            return result;
        }

        public static bool TryParseDecimalFromCurrencyString(string value, out decimal? decimalValue)
        {
            decimalValue = null;

            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            var numberStyles = NumberStyles.Currency;
            decimal converted;

            // Parses with the current thread culture, so the same text can give different values
            // on different threads.
            if (decimal.TryParse(value, numberStyles, getNativeCultureInfo(), out converted))
            {
                decimalValue = converted;
                return true;
            }

            // if initial parse fails, try parsing digits only
            char[] numericChars = "0123456789,.()-".ToCharArray();
            string digitsOnlystring = new string(value.Where(c => numericChars.Any(n => n == c)).ToArray());

            if (decimal.TryParse(digitsOnlystring, numberStyles, getNativeCultureInfo(), out converted))
            {
                decimalValue = converted;
                return true;
            }

            return false;
        }


        public static bool TryParseDecimalFromCurrencyString(string value, CurrencyDefinition currency, out decimal? decimalValue)
        {
            decimalValue = null;
            var numberStyles = NumberStyles.Currency;

            if (string.IsNullOrEmpty(value) == false)
            {
                // Only the currency symbol is stripped here; no digits-only fallback is tried.
                value = value.Replace(currency.Symbol(), "");
                decimal converted;

                if (decimal.TryParse(value, numberStyles, getNativeCultureInfo(), out converted))
                {
                    decimalValue = converted;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets decimalPlaces if provided, or .Precision() if not provided. Rounds the given value to the maximum number of decimalPlaces for the currency.
        /// Show symbol wraps with brackets because only brackets would be -1.39 and the symbol is 1.39
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="currency"></param>
        /// <returns></returns>
        public static string GetFormattedAmount(decimal amount, CurrencyDefinition currency, bool showSymbol = false)
        {
            return GetFormattedAmount(amount, false, currency, showSymbol);
        }

        /// <summary>
        /// Gets decimalPlaces if provided, or .Precision() if not provided. Rounds the given value to the maximum number of decimalPlaces for the currency.
        /// Show symbol wraps with brackets because only brackets would be -1.39 and the symbol is 1.39
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="currency"></param>
        /// <returns></returns>
        public static string GetFormattedAmount(decimal amount, bool hideDecimalPlaces, CurrencyDefinition currency, bool showSymbol = false, int? decimalPlaces = null)
        {
            string strFormat;

            int? decimalPlacesToUse = decimalPlaces ?? currency.Precision();
            // Lowers the place count toward Precision() while dropping one more place leaves the
            // amount unchanged, so 1.5000 with 4 places and precision 2 shows as 1.50, but 1.2345
            // keeps all 4.
            while (decimalPlacesToUse > currency.Precision())
            {
                if (Math.Round(amount, decimalPlacesToUse.Value - 1) != amount)
                {
                    break;
                }

                decimalPlacesToUse--;
            }

            strFormat = hideDecimalPlaces ? "N0" : string.Format("N{0}", decimalPlacesToUse);

            if (showSymbol)
            {
                // Works on a clone so the thread culture is not changed. The number format's
                // negative pattern is fixed to "(n)" so a negative amount is wrapped in brackets
                // and the symbol can sit outside them.
                var noNegativeFormatInfo = (NumberFormatInfo)getNativeCultureInfo().NumberFormat.Clone();
                noNegativeFormatInfo.NumberNegativePattern = _standardNegativePattern;

                var symbol = currency.SymbolWithSpacing();

                // Symbols containing characters in this Hebrew/Arabic range are treated as
                // right-to-left and placed after the number instead of before it.
                var foreignNotationRegex = new Regex(@"[\u0591-\u07FF]");

                return string.Format((foreignNotationRegex.IsMatch(symbol) ? "{1}{0}" : "{0}{1}"), symbol, amount.ToString(strFormat, noNegativeFormatInfo));
            }
            else
            {
                return amount.ToString(strFormat, getNativeCultureInfo().NumberFormat);
            }
        }

        public static bool IsRightToLeftCurrency(CurrencyDefinition currency)
        {
            var foreignNotationRegex = new Regex(@"[\u0591-\u07FF]");
            return foreignNotationRegex.IsMatch(currency.SymbolWithSpacing());
        }

        public static int CurrencyPositivePattern(CurrencyDefinition currency)
        {
            if (IsRightToLeftCurrency(currency))
            {
                return _rightToLeftPositivePattern;
            }

            return _standardPositivePattern;
        }

        public static int CurrencyNegativePattern(CurrencyDefinition currency)
        {
            if (IsRightToLeftCurrency(currency))
            {
                return _rightToLeftNegativePattern;
            }

            return _standardNegativePattern;
        }

        /// <summary>
        /// Checks to see if the given value is a valid currency value for the given currency definition.
        /// If the given value cannont be formatted as a currency value, assume it is valid unless max and min values are provided and not met.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="currencyDefinition"></param>
        /// <param name="maxValue">Passed if you want to ensure the value does not exceed given currency value (max is inclusive)</param>
        /// <param name="minValue">Passed if you want to ensure the value is above given currency value (min is inclusive)</param>
        /// <param name="maxDecimalPlaces">
        /// verification of decimal places contained in the value. 
        ///
        /// default is the currencyDefinition.Precision.
        /// 
        /// -1 === unbounded. Valid currency characters, including separators, but not bounded.
        /// </param>
        /// <returns></returns>
        public static bool IsValid(string value, CurrencyDefinition currencyDefinition, long? maxValue = null, long? minValue = null, int? maxDecimalPlaces = null)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // check if value can be parsed as decimal and is within range
            decimal? decimalValue = null;
            // A failed parse does not make the value invalid; the range check only runs on values
            // that parse.
            if (TryParseDecimalFromCurrencyString(value, out decimalValue))
            {
                if (decimalValue.HasValue)
                {
                    if ((maxValue.HasValue && (decimalValue > maxValue)) ||
                        (minValue.HasValue && (decimalValue < minValue)))
                    {
                        return false;
                    }
                }
            }

            // check if value consists of only valid currency characters,
            // necessary because tryParse may be a success even with invalid currency characters,
            // example: "Billy", Australian dollar .Official.NumberFormat converts to 0
            if (RemoveInvalidCurrencyCharacters(value, currencyDefinition) != value)
            {
                return false;
            }

            // An explicit maxDecimalPlaces wins; then the currency precision; with no currency the
            // limit is -1, which turns the decimal check off.
            maxDecimalPlaces = maxDecimalPlaces ?? currencyDefinition?.Precision() ?? -1;
            if (maxDecimalPlaces > -1)
            {
                // Convert.ToChar throws when the culture's decimal separator is longer than one
                // character.
                char decimalChar = Convert.ToChar(getNativeCultureInfo().NumberFormat.CurrencyDecimalSeparator);
                // ensure that number being checked follows decimal place
                var decimalIndex = value.IndexOf(decimalChar);
                if (decimalIndex > -1)
                {
                    // With 2 places allowed, "1.234" fails because 3 characters follow the
                    // separator. With 0 places allowed, any separator at all fails, even a
                    // trailing one.
                    if (value.Substring(decimalIndex + 1).Count(c => char.IsDigit(c)) > maxDecimalPlaces ||
                        maxDecimalPlaces == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sanitizes the given currency value. Invalid characters are cleared from the string. Strings are truncated to ensure valid decimal representation.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="currencyDefinition"></param>
        /// <param name="maxDecimalPlaces">The maximum number of decimal places allowed.</param>
        /// <returns></returns>
        public static string Sanitize(string value, CurrencyDefinition currencyDefinition, int? maxDecimalPlaces = null)
        {
            value = RemoveInvalidCurrencyCharacters(value, currencyDefinition);

            // Drops one character at a time from the end until the value is valid or empty. For
            // example, "1.2345" with 2 places becomes "1.23".
            while (!IsValid(value, currencyDefinition, maxDecimalPlaces: maxDecimalPlaces) && value != "")
            {
                value = value.Substring(0, value.Length - 1);
            }

            return value;
        }

        static CultureInfo getNativeCultureInfo()
        {
            return Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Updates the currency name, rate, and rates in the entityData and all child entityDatas.
        /// Adjust the currency values and clear them if there is no matching currency rate.
        /// </summary>
        public static void UpdateCurrencyRate(EntityData entityData, IEnumerable<string> currencyAttributes, IEnumerable<CurrencyRate> currencyRates = null, CurrencyRate projectRate = null, bool updateItems = true, CurrencyRate currencyRate = null, decimal currencyRateToDocument = 0)
        {
            string currencyCode;
            // An explicit CurrencyRateTypeId on the record takes precedence over the project
            // rate's type.
            long currencyRateTypeId = entityData.IntegerOrDefault("CurrencyRateTypeId", projectRate?.CurrencyRateTypeId() ?? 0);
            if (currencyRate == null)
            {
                currencyCode = entityData.String("CurrencyCode");
                currencyRate = currencyRates?.FirstOrDefault(r => r.CurrencyCode() == currencyCode && r.CurrencyRateTypeId() == currencyRateTypeId);
                // With no matching rate, the record and its items are left untouched.
                if (currencyRate == null)
                {
                    return;
                }
            }

            // A zero rate means none was supplied. It is worked out as the currency rate over the
            // project rate, so 1.2 over 0.8 gives 1.5.
            if (currencyRateToDocument == 0 && projectRate != null)
            {
                currencyRateToDocument = currencyRate.Rate() / projectRate.Rate();
            }

            // The old rate is read before the new one is written, because AdjustCurrencyValues
            // needs both.
            var oldCurrencyRateToDocument = entityData.DecimalOrDefault("CurrencyRateToDocument", 0m);

            entityData.String("CurrencyCode", currencyRate.CurrencyCode());
            entityData.Integer("CurrencyRateId", currencyRate.Id() ?? 0);
            entityData.Decimal("CurrencyRateToDomain", currencyRate.RateToDomain());
            entityData.Decimal("CurrencyRateToDocument", currencyRateToDocument);
            entityData.DateTime("CurrencyRateLastModifiedDateTime", DateTime.UtcNow);
            entityData.AdjustCurrencyValues(oldCurrencyRateToDocument, currencyRateToDocument, currencyAttributes);

            var items = entityData.Entities("Items");
            if (items != null && updateItems)
            {
                foreach (var item in items)
                {
                    // Items with their own currency code, or of the same entity type as the
                    // parent, are updated. The parent's resolved rate and rate-to-document are
                    // passed down, so items never look up their own.
                    if (item.String("CurrencyCode") != null || entityData.EntityDef() == item.EntityDef())
                    {
                        UpdateCurrencyRate(item, currencyAttributes, currencyRates, projectRate, true, currencyRate, currencyRateToDocument);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the currency name, rate, and rates in the entityData and all child entityDatas.
        /// Adjust the currency values and clear them if there is no matching currency rate.
        /// </summary>
        public static void UpdateCurrencyRate(Entity entity, IEnumerable<CurrencyRate> currencyRates = null, CurrencyRate projectRate = null, bool updateItems = true, CurrencyRate currencyRate = null, decimal currencyRateToDocument = 0)
        {
            string currencyCode;
            long currencyRateTypeId = entity.GetValueInteger("CurrencyRateTypeId", projectRate?.CurrencyRateTypeId() ?? 0);
            if (currencyRate == null)
            {
                currencyCode = entity.GetValueText("CurrencyCode");
                currencyRate = currencyRates?.FirstOrDefault(r => r.CurrencyCode() == currencyCode && r.CurrencyRateTypeId() == currencyRateTypeId);
                if (currencyRate == null)
                {
                    return;
                }
            }

            if (currencyRateToDocument == 0 && projectRate != null)
            {
                currencyRateToDocument = currencyRate.Rate() / projectRate.Rate();
            }

            var oldCurrencyRateToDocument = entity.GetValueNumber("CurrencyRateToDocument", 0m);

            entity.SetValueText("CurrencyCode", currencyRate.CurrencyCode());
            entity.SetValueInteger("CurrencyRateId", currencyRate.Id() ?? 0);
            entity.SetValueNumber("CurrencyRateToDomain", currencyRate.RateToDomain());
            entity.SetValueNumber("CurrencyRateToDocument", currencyRateToDocument);
            entity.SetValueDateTime("CurrencyRateLastModifiedDateTime", DateTime.UtcNow);
            AdjustCurrencyValues(entity, oldCurrencyRateToDocument, currencyRateToDocument);

            var items = entity.GetValueEntityMultiple("Items");
            if (items != null && updateItems)
            {
                foreach (var item in items)
                {
                    if (item.GetValueText("CurrencyCode") != null || entity.EntityDef == item.EntityDef)
                    {
                        UpdateCurrencyRate(item, currencyRates, projectRate, true, currencyRate, currencyRateToDocument);
                    }
                }
            }
        }

        public static void AdjustCurrencyValues(Entity entity, decimal oldRateToDocument, decimal newRateToDocument)
        {
            // When either rate is zero, values are left as they are; this also avoids dividing by
            // zero.
            if (oldRateToDocument != 0 && newRateToDocument != 0)
            {
                // The new value is the value times old over new. With an old rate of 2 and a new
                // rate of 4, 100 becomes 50.
                decimal adjustRate = oldRateToDocument / newRateToDocument;
                foreach (var attribute in entity.GetAttributes().Where(a => a.DataType == EntityAttributeDataType.Currency))
                {
                    // Summary values are already in document currency and are not scaled.
                    if (!attribute.IsEmpty() && attribute.Value != null && attribute.Value is decimal && !IsSummaryValue(entity, attribute))
                    {
                        attribute.Value = (decimal)attribute.Value * adjustRate;
                    }
                }
            }
        }

        /// <summary>
        /// An attribute is a summary either when it is a "_Document" attribute itself or when a
        /// "_Document" companion exists.
        /// </summary>
        public static bool IsSummaryValue(EntityData entityData, string attributeName)
        {
            return attributeName.EndsWith("_Document") || entityData.HasAttribute(attributeName + "_Document", true);
        }

        public static bool IsSummaryValue(Entity entity, EntityAttribute attribute)
        {
            return attribute.Name.EndsWith("_Document") || entity.GetAttribute(attribute.Name + "_Document") != null;
        }

        public static decimal ConvertToDocumentCurrency(EntityData entityData, decimal value)
        {
            // With no rate stored, the value is returned unchanged.
            decimal rateToDoc = entityData.DecimalOrDefault("CurrencyRateToDocument", 1m);
            return value * rateToDoc;
        }

        public static decimal ConvertToDocumentCurrency(Entity entity, decimal value)
        {
            decimal rateToDoc = entity.GetValueNumber("CurrencyRateToDocument", 1m);
            return value * rateToDoc;
        }

        public static decimal GetDocumentCurrencySummaryWithFallback(EntityData entityData, string baseAttributeName)
        {
            // The method appends "_Document" itself, so passing a name that already ends with it
            // is rejected.
            if (baseAttributeName.EndsWith("_Document"))
            {
                throw new Exception("BaseAttributeName should not end with _Document");
            }

            // A stored document-currency summary is preferred; otherwise the base value is
            // converted with the record's rate.
            if (!entityData.IsEmpty(baseAttributeName + "_Document"))
            {
                return entityData.Currency(baseAttributeName + "_Document");
            }

            decimal rateToDoc = entityData.DecimalOrDefault("CurrencyRateToDocument", 1m);
            return entityData.CurrencyOrDefault(baseAttributeName) * rateToDoc;
        }

        public static decimal GetDocumentCurrencySummaryWithFallback(Entity entity, string baseAttributeName)
        {
            if (baseAttributeName.EndsWith("_Document"))
            {
                throw new Exception("BaseAttributeName should not end with _Document");
            }

            if (!entity.IsValueEmpty(baseAttributeName + "_Document"))
            {
                return entity.GetValueCurrency(baseAttributeName + "_Document");
            }

            decimal rateToDoc = entity.GetValueNumber("CurrencyRateToDocument", 1m);
            return entity.GetValueCurrency(baseAttributeName, 0m) * rateToDoc;
        }

        public static void CopyDocumentCurrencySummaryWithFallback(EntityData sourceEntityData, EntityData targetEntityData, string sourceBaseAttributeName, string targetBaseAttributeName = null)
        {
            if (string.IsNullOrEmpty(targetBaseAttributeName))
            {
                targetBaseAttributeName = sourceBaseAttributeName;
            }

            var val = GetDocumentCurrencySummaryWithFallback(sourceEntityData, sourceBaseAttributeName);

            targetEntityData.Currency(targetBaseAttributeName + "_Document", val);
        }

        public static void CopyDocumentCurrencySummaryWithFallback(Entity sourceEntity, Entity targetEntity, string sourceBaseAttributeName, string targetBaseAttributeName = null)
        {
            if (string.IsNullOrEmpty(targetBaseAttributeName))
            {
                targetBaseAttributeName = sourceBaseAttributeName;
            }

            var val = GetDocumentCurrencySummaryWithFallback(sourceEntity, sourceBaseAttributeName);

            targetEntity.SetValueCurrency(targetBaseAttributeName + "_Document", val, SetValueOptions.SetIncludeDefault);
        }

        public static decimal Round(decimal value, CurrencyDefinition currencyDefinition)
        {
            return Round(value, currencyDefinition.Precision());
        }

        public static decimal Round(decimal value, int precision)
        {
            return Math.Round(value, precision);
        }

        public static decimal RoundForDisplayOrValidation(decimal value)
        {
            // Four places for display and validation, nine for storage, so stored values keep more
            // precision than is shown.
            return Math.Round(value, 4);
        }

        public static decimal RoundForStorage(decimal value)
        {
            return Math.Round(value, 9);
        }
    }
}
