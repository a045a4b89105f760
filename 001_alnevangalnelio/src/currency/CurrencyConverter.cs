/*
 * Turns amounts stored in project currency into text in a document, domain, display or summary
 * currency, builds rate tooltips for them, and converts entered document or domain amounts back to
 * project currency before they are stored. GetConvertedCurrencyText picks the target currency with
 * GetCurrency and the multiplier with GetProjectToTargetRate; GetCurrencyText then multiplies, and
 * FormatCurrencyText formats the result. Document rates come from the entity's
 * CurrencyRateToDocument attribute. Domain rates come either from the entity's
 * CurrencyRateToDomain attribute or from the project currency's rate entry. Display rates are the
 * ratio of two entries in CurrencyRates. Every call shares the currencies, rate list and default
 * rate type given to the constructor, which stay settable afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.formatter;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.formatter;
using DateTime = System.DateTime;

namespace alnevan.galnelio.currency
{
    public class CurrencyConverter
    {
        public CurrencyDefinition DisplayCurrency { get; set; }
        public CurrencyDefinition OverrideCurrency { get; set; }
        public CurrencyDefinition ProjectCurrency { get; set; }
        public CurrencyDefinition DomainCurrency { get; set; }
        public IEnumerable<CurrencyDefinition> ProjectAvailableCurrencies { get; set; }
        public IEnumerable<CurrencyRate> CurrencyRates { get; set; }
        public long? DefaultRateTypeId { get; set; }
        /// <summary>
        /// Picks the entry for the display currency with the highest Id, counting a missing Id as
        /// 0. It is null when CurrencyRates is null or has no entry with that code. DisplayCurrency
        /// must be set once any rate exists, because its code is read for each entry.
        /// </summary>
        public CurrencyRate DisplayCurrencyRate => CurrencyRates?.OrderByDescending(r => r.Id() ?? 0)?.FirstOrDefault(r => r.CurrencyCode() == DisplayCurrency.Code());

        /// <summary>
        /// Maps a key from Labels to the text shown in tooltips; it is called only while building
        /// tooltip text.
        /// </summary>
        protected Func<string, string> _culturizer;

        /// <summary>
        /// Decimal places used to round display rates and converted values, and the default
        /// precision in RoundConverted; the tooltip prints rates with the same nine places.
        /// </summary>
        public const int DecimalPrecision = 9;
        /// <summary>
        /// The summary tooltip strips this suffix from a path to read a companion attribute
        /// (Total_Document to Total) and shows that value as the project amount.
        /// </summary>
        public const string DocumentAttributeSuffix = "_Document";

        public CurrencyConverter(CurrencyDefinition displayCurrency, CurrencyDefinition projectCurrency,
            CurrencyDefinition domainCurrency, IEnumerable<CurrencyDefinition> projectAvailableCurrencies,
            IEnumerable<CurrencyRate> currencyRates, long? defaultRateTypeId, Func<string, string> culturizer,
            CurrencyDefinition overrideCurrency = null)
        {
            DisplayCurrency = displayCurrency;
            ProjectCurrency = projectCurrency;
            DomainCurrency = domainCurrency;
            OverrideCurrency = overrideCurrency;
            ProjectAvailableCurrencies = projectAvailableCurrencies;
            CurrencyRates = currencyRates;
            DefaultRateTypeId = defaultRateTypeId;
            _culturizer = culturizer;
        }

        /// <summary>
        /// A null list gives a null count, and null &gt; 1 is false, so this is false rather than
        /// throwing.
        /// </summary>
        public bool HasMultipleCurrencies => ProjectAvailableCurrencies?.Count() > 1;

        /// <summary>
        /// Reads the project value at path, then takes the document currency, the
        /// project-to-document rate and the rate type from the same entity before delegating to the
        /// value-based overload.
        /// </summary>
        public string GetConvertedCurrencyText(CurrencyType currencyType, EntityData entityData, string path, CurrencyDefinition displayCurrency = null)
        {
            var projectCurrencyValue = GetProjectCurrencyValue(entityData, path);
            return GetConvertedCurrencyText(currencyType, projectCurrencyValue, displayCurrency, GetDocumentCurrency(entityData), GetProjectToDocumentRate(entityData), GetCurrencyRateType(entityData));
        }

        public string GetConvertedCurrencyText(CurrencyType currencyType, decimal? projectCurrencyValue, CurrencyDefinition displayCurrency = null,
            CurrencyDefinition documentCurrency = null, decimal? projectToDocumentRate = null, long? currencyRateTypeId = null, 
            bool showSymbol = true)
        {
            // Target currency and multiplier come from the same currencyType. For example,
            // Document with value 100 and projectToDocumentRate 1.2 gives 120, formatted in the
            // document currency.
            var targetCurrency = GetCurrency(currencyType, documentCurrency, displayCurrency);
            var projectToTargetRate = GetProjectToTargetRate(currencyType, currencyRateTypeId, projectToDocumentRate, displayCurrency);

            return GetCurrencyText(targetCurrency, projectToTargetRate, projectCurrencyValue, showSymbol);
        }

        public string GetCurrencyText(CurrencyDefinition currencyDefinition, decimal projectToTargetRate, decimal? projectValue, bool showSymbol = true)
        {
            // A null projectValue makes the product null, which FormatCurrencyText turns into an
            // empty string.
            var currencyValue = projectValue * projectToTargetRate;

            return FormatCurrencyText(currencyDefinition, currencyValue, showSymbol);
        }

        public string GetDocumentCurrencyText(decimal projectValue, Entity entity, int? additionalPrecision = null)
        {
            // GetCurrency returns OverrideCurrency whenever it is set, so the entity's code only
            // counts without an override; the rate is CurrencyRateToDocument, or 1 when that is
            // absent.
            var documentCurrency = GetCurrency(entity.CurrencyCode()) ?? ProjectCurrency;
            var documentRate = entity.GetValueNumber("CurrencyRateToDocument", 1m);
            var documentValue = GetCurrencyText(documentCurrency, documentRate, projectValue);

            if (additionalPrecision != null)
            {
                // A copy with the same code and symbol but with precision raised by
                // additionalPrecision, so the value is formatted with the extra decimals.
                documentCurrency = new CurrencyDefinition()
                    .Symbol(documentCurrency.Symbol())
                    .Code(documentCurrency.Code())
                    .Precision(documentCurrency.Precision() + additionalPrecision.Value);

                var documentValueWithMorePrecission = GetCurrencyText(documentCurrency, documentRate,
                    projectValue);

                // Counts the trailing '0' characters removed, at most additionalPrecision. Only
                // the last character is inspected, so trimming happens only when the formatted
                // text ends with a digit.
                var i = 0;

                for (int j = 0; j < additionalPrecision.Value; j++)
                {
                    if (documentValueWithMorePrecission[documentValueWithMorePrecission.Length - 1] != '0')
                        break;

                    documentValueWithMorePrecission = documentValueWithMorePrecission.Remove(documentValueWithMorePrecission.Length - 1);

                    i++;
                }

                // If every extra decimal was zero, the plain text is kept; otherwise the longer
                // text without its trailing zeros is used. For example, with precision 2 plus 2,
                // 12.3450 loses one zero and gives 12.345, while 12.3400 loses two and falls back
                // to 12.34.
                documentValue = i == additionalPrecision.Value ? documentValue : documentValueWithMorePrecission;
            }

            return documentValue;
        }

        /// <summary>
        /// A null value gives an empty string; otherwise CurrencyFormatter formats it for the given
        /// definition, with or without the symbol.
        /// </summary>
        public string FormatCurrencyText(CurrencyDefinition currencyDefinition, decimal? value, bool showSymbol = true) => value == null ? "" : 
            new CurrencyFormatter(currencyDefinition, showSymbol).CurrencyToString(value.Value);

        public string GetCurrencyRateToolTip(EntityData entityData, string path, CurrencyType currencyType = CurrencyType.Document, CurrencyDefinition displayCurrency = null) 
        {
            // With one available currency or none there is nothing to convert, so no tooltip is
            // returned. A null list makes the comparison false, and the tooltip is still built.
            if (ProjectAvailableCurrencies?.Count() <= 1)
                return null;

            var documentCurrency = GetDocumentCurrency(entityData);
            var targetCurrency = GetCurrency(currencyType, documentCurrency, displayCurrency);
            // Holds the value from GetProjectToDocumentRate, the multiplier used for Document
            // targets.
            var documentToProjectRate = GetProjectToDocumentRate(entityData);
            var projectValue = entityData.ResolveDecimal(path);
            var currencyRateTypeId = GetCurrencyRateType(entityData);
            var projectToTargetRate = GetProjectToTargetRate(currencyType, currencyRateTypeId, documentToProjectRate, displayCurrency);
            var lastModified = entityData.DateTimeOrDefault("CurrencyRateLastModifiedDateTime", DateTime.MinValue);
            // DateTime.MinValue marks a missing attribute and becomes null, which leaves out the
            // last-updated line.
            DateTime? rateLastModifiedDate = lastModified == DateTime.MinValue ? default(DateTime?) : lastModified;

            // Starts as the raw project value. For every type except Summary it keeps that value
            // and is shown as the project amount, while projectValue is replaced by the converted
            // amount.
            decimal? documentSummaryValue = projectValue;
            switch (currencyType)
            {
                case CurrencyType.Document:
                case CurrencyType.Domain:
                case CurrencyType.Display:
                    projectValue = projectValue * projectToTargetRate;
                    break;
                case CurrencyType.Summary:
                    // For a path ending in _Document, the value at path is shown unconverted as
                    // the currency amount. The companion attribute without the suffix is shown as
                    // the project amount, falling back to the path's own value when the companion
                    // is null.
                    if (path.EndsWith(DocumentAttributeSuffix))
                    {
                        var nonDocumentPath = path.Remove(path.Length - DocumentAttributeSuffix.Length);
                        var nonDocumentValue = entityData.ResolveDecimal(nonDocumentPath);
                        documentSummaryValue = nonDocumentValue != null ? nonDocumentValue : projectValue;
                    }
                    break;
            }

            // The converted value goes in as the currency amount and documentSummaryValue as the
            // project amount; Project and None pass both values unchanged.
            return GetCurrencyRateToolTip(targetCurrency, currencyType, projectToTargetRate, projectValue, documentSummaryValue, rateLastModifiedDate);
        }

        public string GetCurrencyRateToolTip(CurrencyDefinition currencyDefinition, decimal projectToTargetRate, decimal? projectValue, DateTime? rateLastModified, decimal? documentSummaryValue = null)
        {
            // When a summary value is given, projectValue is shown in currencyDefinition and
            // documentSummaryValue as the project amount, with no rate line. Otherwise the value
            // is converted and shown as a Document tooltip with its rate.
            if (documentSummaryValue != null)
                return GetCurrencyRateToolTip(currencyDefinition, CurrencyType.Summary, 1m, documentSummaryValue, projectValue, rateLastModified);

            var currencyValue = projectValue * projectToTargetRate;

            return GetCurrencyRateToolTip(currencyDefinition, CurrencyType.Document, projectToTargetRate, currencyValue, projectValue, rateLastModified);
        }

        public string GetCurrencyRateToolTip(CurrencyDefinition currencyDefinition, CurrencyType currencyType, 
            decimal projectToTargetRate, decimal? currencyValue, decimal? projectValue, DateTime? rateLastModified)
        {
            var currencyValueText = FormatCurrencyText(currencyDefinition, currencyValue);
            var projectValueText = FormatCurrencyText(ProjectCurrency, projectValue);

            var rateLastModifiedText = "";
            var projectToTargetRateText = "";
            // The rate line shows 1 whenever the target code equals the project code, whatever
            // rate was passed in.
            var rate = currencyDefinition.Code() == ProjectCurrency.Code() ? 1m : projectToTargetRate;

            // Summary and Project tooltips carry no rate or date line. Other types add the rate
            // with nine decimals and, when a date is known, the date of its last update.
            if (currencyType != CurrencyType.Summary && currencyType != CurrencyType.Project)
            {
                projectToTargetRateText = $"\n{_culturizer(Labels.CurrencyExchangeRate)}: {rate:0.000000000}";

                if (rateLastModified != null)
                {
                    var formatter = new AttributeFormatter(false);
                    rateLastModifiedText = $"\n{_culturizer(Labels.CurrencyExchangeRateLastUpdated)}: {formatter.DateToString(rateLastModified.Value, string.Empty)}";
	            }
            }

            // The result is an amount line in the target currency and a project-amount line, each
            // followed by its code, then the optional rate and date lines, with label texts from
            // _culturizer.
            return $"{_culturizer(Labels.CurrencyAmount)}: {currencyValueText} {currencyDefinition.Code()}\n{_culturizer(Labels.CurrencyProjectAmount)}: {projectValueText} {ProjectCurrency.Code()}{projectToTargetRateText}{rateLastModifiedText}";
        }

        public CurrencyDefinition GetDocumentCurrency(EntityData entityData)
        {
            // Matches the entity's CurrencyCode against the available currencies. A null entity, a
            // missing code, a null list or an unknown code all fall back to ProjectCurrency;
            // OverrideCurrency is not consulted here.
            var currencyCode = entityData?.String("CurrencyCode");
            return ProjectAvailableCurrencies?.FirstOrDefault(c => c.Code() == currencyCode) ?? ProjectCurrency;
        }

        public long GetCurrencyRateType(EntityData entityData)
        {
            // The entity's CurrencyRateTypeId wins, then DefaultRateTypeId, then 0.
            var defaultRateTypeId = DefaultRateTypeId ?? 0;
            return entityData?.IntegerOrDefault("CurrencyRateTypeId", defaultRateTypeId) ?? defaultRateTypeId;
        }

        /// <summary>
        /// Inverse of GetCurrencyValue: an entered Document or Domain amount is divided by the
        /// entity's rate so that the project value is stored; for example, 120 with
        /// CurrencyRateToDocument 1.2 stores 100. A null value skips the switch and is stored as
        /// null for any type. A zero rate makes the decimal division throw, and a non-null value of
        /// an unlisted type such as Display throws.
        /// </summary>
        public void SetCurrencyValue(EntityData entityData, string attributeName, decimal? value, CurrencyType currencyType)
        {
            if (value != null)
            {
                switch (currencyType)
                {
                    case CurrencyType.Project:
                    case CurrencyType.Summary:
                    case CurrencyType.None:
                        break;
                    case CurrencyType.Document:
                        value = value / (entityData.DecimalOrDefault("CurrencyRateToDocument", 1m));
                        break;
                    case CurrencyType.Domain:
                        value = value / (entityData.DecimalOrDefault("CurrencyRateToDomain", 1m));
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            entityData.Currency(attributeName, value);
        }

        public decimal? GetCurrencyValue(EntityData entityData, string path, CurrencyType currencyType)
        {
            // Project, Summary and None values are kept in project currency and returned as they
            // are; Display and other unlisted types throw.
            switch (currencyType)
            {
                case CurrencyType.Document:
                    return GetDocumentCurrencyValue(entityData, path);
                case CurrencyType.Domain:
                    return GetDomainCurrencyValue(entityData, path);
                case CurrencyType.Project:
                case CurrencyType.Summary:
                case CurrencyType.None:
                    return entityData?.ResolveDecimal(path);
                default:
                    throw new NotImplementedException();
            }
        }

        public decimal? GetProjectCurrencyValue(EntityData entityData, string path) => entityData?.ResolveDecimal(path);

        public decimal? GetDocumentCurrencyValue(EntityData entityData, string path)
        {
            var value = entityData.ResolveDecimal(path);
            var projectToDocumentRate = GetProjectToDocumentRate(entityData);
            value = value * projectToDocumentRate;

            return value;
        }

        public decimal? GetDomainCurrencyValue(EntityData entityData, string path)
        {
            var value = entityData.ResolveDecimal(path);
            // The domain rate here comes from the entity's attribute, whereas
            // GetProjectToTargetRate takes it from the project currency's rate entry, so the two
            // can differ for the same entity.
            var projectToDomainRate = entityData.DecimalOrDefault("CurrencyRateToDomain", 1m);
            value = value * projectToDomainRate;

            return value;
        }

        /// <summary>
        /// Falls back to 1 for a null entity or for a missing or empty CurrencyRateToDocument
        /// attribute, so a document amount then equals the project amount.
        /// </summary>
        public decimal GetProjectToDocumentRate(EntityData entityData = null) => entityData?.HasAttribute("CurrencyRateToDocument", true) == true && !entityData.IsEmpty("CurrencyRateToDocument") ?
            entityData.Decimal("CurrencyRateToDocument") :
            1m;

        /// <summary>
        /// OverrideCurrency beats the code. After it come the matching available currency,
        /// ProjectCurrency, DomainCurrency and finally the USD default, so the result is never
        /// null.
        /// </summary>
        public CurrencyDefinition GetCurrency(string currencyCode) => OverrideCurrency ?? 
            ProjectAvailableCurrencies?.FirstOrDefault(c => c.Code() == currencyCode) ?? ProjectCurrency ?? DomainCurrency
            ?? CurrencyDefinition.Default();

        public CurrencyDefinition GetCurrency(CurrencyType currencyType, CurrencyDefinition documentCurrency = null,
            CurrencyDefinition displayCurrency = null)
        {
            // Display and None fall into the default branch and use displayCurrency or the project
            // currency; Domain returns DomainCurrency even when it is null.
            switch (currencyType)
            {
                case CurrencyType.Domain:
                    return DomainCurrency;
                case CurrencyType.Project:
                    return ProjectCurrency;
                case CurrencyType.Document:
                case CurrencyType.Summary:
                    return OverrideCurrency ?? documentCurrency ?? ProjectCurrency;
                default:
                    return displayCurrency ?? ProjectCurrency;
            }
        }

        public CurrencyDefinition GetCurrency(CurrencyType currencyType, EntityData entityData, CurrencyDefinition displayCurrency = null)
        {
            // Makes the same choice as the overload above, except that the document currency is
            // read from the entity through GetDocumentCurrency.
            switch (currencyType)
            {
                case CurrencyType.Domain:
                    return DomainCurrency;
                case CurrencyType.Project:
                    return ProjectCurrency;
                case CurrencyType.Document:
                case CurrencyType.Summary:
                    return OverrideCurrency ?? GetDocumentCurrency(entityData);
                default:
                    return displayCurrency ?? ProjectCurrency;
            }
        }

        /// <summary>
        /// An unknown id falls back to the project currency's entry of the default rate type, and
        /// that lookup throws when the project currency has no entry.
        /// </summary>
        public CurrencyRate GetCurrencyRate(long currencyRateId) =>
            CurrencyRates?.FirstOrDefault(r => r.Id() == currencyRateId) ??
            GetCurrencyRate(ProjectCurrency.Code(), null);

        /// <summary>
        /// Rates of currencyRateTypeId, or of DefaultRateTypeId when it is null, come first.
        /// Throws when no rate matches the code.
        /// </summary>
        public CurrencyRate GetCurrencyRate(string currencyCode, long? currencyRateTypeId) =>
            CurrencyRates?.OrderByDescending(r => r.CurrencyRateTypeId() == (currencyRateTypeId ?? DefaultRateTypeId))
                ?.FirstOrDefault(r => r.CurrencyCode() == currencyCode) ??
            throw new Exception($"Currency rate not found {currencyCode}, {currencyRateTypeId}");

        /// <summary>
        /// ProjectCurrency must be set. The lookup prefers entries of the given rate type and
        /// throws when the project code has no entry at all.
        /// </summary>
        public CurrencyRate GetProjectCurrencyRate(long? currencyRateTypeId) => GetCurrencyRate(ProjectCurrency.Code(), currencyRateTypeId);

        public decimal GetProjectToTargetRate(CurrencyType targetCurrencyType, 
            long? currencyRateTypeId = null, decimal? projectToDocumentRate = null, CurrencyDefinition displayCurrency = null)
        {
            if (currencyRateTypeId == null)
                currencyRateTypeId = DefaultRateTypeId;

            // Domain uses the project currency's RateToDomain, Document the rate passed in or 1,
            // Project and Summary 1, and Display or None the display-to-project rate ratio.
            switch (targetCurrencyType)
            {
                case CurrencyType.Domain:
                    return GetProjectCurrencyRate(currencyRateTypeId).RateToDomain();
                case CurrencyType.Document:
                    return projectToDocumentRate ?? 1m;
                case CurrencyType.Project:
                case CurrencyType.Summary:
                    return 1m;
                default:
                    var displayCurrencyRate = CurrencyRates?.OrderByDescending(r => r.CurrencyRateTypeId() == currencyRateTypeId)?.FirstOrDefault(r => r.CurrencyCode() == displayCurrency?.Code());
                    // No entry for the display currency, or a display currency equal to the
                    // project currency, means no conversion.
                    if (displayCurrencyRate == null || displayCurrency?.Code() == ProjectCurrency.Code())
                        return 1m;

                    // The ratio of the two rates, rounded to nine places. For example, display
                    // rate 0.9 over project rate 1.2 gives 0.75; a project rate of 0 makes the
                    // division throw.
                    return RoundRate( displayCurrencyRate.Rate() / GetProjectCurrencyRate(currencyRateTypeId).Rate());
            }
        }

        public decimal RoundRate(decimal rate)
        {
            return Math.Round(rate, DecimalPrecision);
        }

        /// <summary>
        /// Reads rates straight from the entity. Equal types give 1. Project to Document and
        /// Project to Domain read the matching attribute, with 1 as the default and for a null
        /// entity. Any other pair, including the reverse directions, throws NotSupportedException.
        /// </summary>
        public static decimal GetRate(CurrencyType sourceCurrencyType, CurrencyType targetCurrencyType, EntityData entityData)
        {
            if (sourceCurrencyType == targetCurrencyType)
                return 1m;
            if (sourceCurrencyType == CurrencyType.Project && targetCurrencyType == CurrencyType.Document)
                return entityData?.DecimalOrDefault("CurrencyRateToDocument", 1m) ?? 1m;
            if (sourceCurrencyType == CurrencyType.Project && targetCurrencyType == CurrencyType.Domain)
                return entityData?.DecimalOrDefault("CurrencyRateToDomain", 1m) ?? 1m;

            throw new NotSupportedException();
        }

        public static decimal? RoundConverted(decimal? value, decimal rate, int? precision, MidpointRounding roundingMode = MidpointRounding.AwayFromZero)
        {
            // Zero and null need no rounding and are returned as they are.
            if (value == 0m || value == null)
                return value;

            if (rate != 0m)
            {
                // Converts to the target currency, rounds there and converts back, so the project
                // value maps to an amount that is whole at that precision. For example, 10.004 at
                // rate 1.5 and precision 2 gives 15.006, which rounds to 15.01 and divides back to
                // 10.00666…; a zero rate skips this step.
                value = Math.Round(value.Value * rate, precision ?? DecimalPrecision, roundingMode) / rate;
            }

            if (rate != 1m)
            {
                // The division can leave a long fraction, so it is cut to nine places, giving
                // 10.006666667 in the example; at rate 1 nothing was divided, and this step is
                // skipped.
                value = Math.Round(value.Value, DecimalPrecision, roundingMode);
            }

            return value;
        }

        /// <summary>
        /// Keys passed through _culturizer to get the tooltip label texts.
        /// </summary>
        private static class Labels
        {
            public const string CurrencyAmount = "CurrencyAmount";
            public const string CurrencyProjectAmount = "CurrencyProjectAmount";
            public const string CurrencyExchangeRate = "CurrencyExchangeRate";
            public const string CurrencyExchangeRateLastUpdated = "CurrencyExchangeRateLastUpdated";
        }
    }
}
