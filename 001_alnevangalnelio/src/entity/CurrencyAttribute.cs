namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the names of Currency attributes.
    /// </summary>
    public static class CurrencyAttribute
    {
        /// <summary>
        /// Identifies the currency code.
        /// </summary>
        public const string CurrencyCode = "CurrencyCode";

        /// <summary>
        /// Identifies the currency precision
        /// </summary>
        public const string CurrencyPrecisionOverride = "CurrencyPrecisionOverride";

        /// <summary>
        /// Identifies the currency rate ID.
        /// </summary>
        public const string CurrencyRateId = "CurrencyRateId";

        /// <summary>
        /// Identifies the currency rate type.
        /// </summary>
        public const string CurrencyRateTypeId = "CurrencyRateTypeId";

        /// <summary>
        /// Identifies the currency rate to domain.
        /// </summary>
        public const string CurrencyRateToDomain = "CurrencyRateToDomain";

        /// <summary>
        /// Identifies the currency rate to document.
        /// </summary>
        public const string CurrencyRateToDocument = "CurrencyRateToDocument";

        /// <summary>
        /// Identifies the currency rate last modified date/time.
        /// </summary>
        public const string CurrencyRateLastModifiedDateTime = "CurrencyRateLastModifiedDateTime";

        /// <summary>
        /// Identifies whether to synchronize the child currency rates.
        /// </summary>
        public const string SynchronizeChildCurrencyRate = "SynchronizeChildCurrencyRate";

        /// <summary>
        /// Identifies whether to update the currency rate.
        /// </summary>
        public const string UpdateCurrencyRate = "UpdateCurrencyRate";

        /// <summary>
        /// Identifies the project currency.
        /// </summary>
        public const string ProjectCurrency = "ProjectCurrency";

        /// <summary>
        /// Identifies the segmented currency.
        /// </summary>
        public const string CurrencyCodeSegmented = ".CurrencyCode";

        /// <summary>
        /// Identifies the segmented currency rate identifier.
        /// </summary>
        public const string CurrencyRateIdSegmented = ".CurrencyRateId";

        /// <summary>
        /// Identifies the segmented currency type identifier.
        /// </summary>
        public const string CurrencyRateTypeIdSegmented = ".CurrencyRateTypeId";

        /// <summary>
        /// Identifies the segmented currency rage to domain.
        /// </summary>
        public const string CurrencyRateToDomainSegmented = ".CurrencyRateToDomain";

        /// <summary>
        /// Identifies the segmented currency rate to document.
        /// </summary>
        public const string CurrencyRateToDocumentSegmented = ".CurrencyRateToDocument";

        /// <summary>
        /// Identifies the segmented currency rate last modified date/time.
        /// </summary>
        public const string CurrencyRateLastModifiedDateTimeSegmented = ".CurrencyRateLastModifiedDateTime";
    }
}
