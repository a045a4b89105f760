/*
 * Names of report variables, kept as string constants. Each value equals its member name except
 * ReportModifiedTimeStampIso8601, whose value is ReportModifiedTimeStampISO. Renaming a member
 * therefore changes nothing at runtime, while editing a value changes the name that is actually
 * used.
 */
namespace alnevan.galnelio.report
{
    public static class ReportVariableName
    {
        /// <summary>
        /// There are three time zone sources (current, domain and partition), each in Long, Short
        /// and Abbreviated forms, which gives nine names in a regular source-plus-form pattern.
        /// </summary>
        public const string CurrentTimeZoneLong =           "CurrentTimeZoneLong";
        public const string CurrentTimeZoneShort =          "CurrentTimeZoneShort";
        public const string CurrentTimeZoneAbbreviated =    "CurrentTimeZoneAbbreviated";

        public const string DomainTimeZoneLong =            "DomainTimeZoneLong";
        public const string DomainTimeZoneShort =           "DomainTimeZoneShort";
        public const string DomainTimeZoneAbbreviated =     "DomainTimeZoneAbbreviated";

        public const string PartitionTimeZoneLong =         "PartitionTimeZoneLong";
        public const string PartitionTimeZoneShort =        "PartitionTimeZoneShort";
        public const string PartitionTimeZoneAbbreviated =  "PartitionTimeZoneAbbreviated";

        public const string ReportModifiedTimeStamp =       "ReportModifiedTimeStamp";
        /// <summary>
        /// The value ends in ISO rather than Iso8601, so any code that builds or compares this name
        /// as a string must use the value shown here.
        /// </summary>
        public const string ReportModifiedTimeStampIso8601 = "ReportModifiedTimeStampISO";

        public const string PartitionLabel =                "PartitionLabel";
        public const string PartitionPath =                 "PartitionPath";


        /// <summary>
        /// Identifiers, the styling flag, the title, currency details, logos and the date range
        /// setting follow as independent names.
        /// </summary>
        public const string DomainPartitionId =             "DomainPartitionId";
        public const string PartitionId =                   "PartitionId";
        public const string EntityId =                      "EntityId";
        public const string ApplyDefaultStyles =            "ApplyDefaultStyles";
        public const string ReportTitle =                   "ReportTitle";
        public const string CurrencyCode =                  "CurrencyCode";
        public const string CurrencyType =                  "CurrencyType";
        public const string CurrencySymbol =                "CurrencySymbol";
        public const string CurrencySymbolWithSpacing =     "CurrencySymbolWithSpacing";
        public const string CurrencyRateConversion =        "CurrencyRateConversion";
        public const string CompanyLogo =                   "CompanyLogo";
        public const string ProjectLogo =                   "ProjectLogo";
        public const string DomainLabel =                   "DomainLabel";
        public const string RelativeDateRangeDays =         "RelativeDateRangeDays";

        /// <summary>
        /// User, run and project details; DomainId is a separate name from DomainPartitionId above.
        /// </summary>
        public const string UserName =                      "UserName";
        public const string ItemsCount =                    "ItemsCount";
        public const string RunInfo =                       "RunInfo";
        public const string ReportDate =                    "ReportDate";
        public const string ProjectNumber =                 "ProjectNumber";
        public const string ProjectName =                   "ProjectName";
        public const string CultureCode =                   "CultureCode";
        public const string DomainId =                      "DomainId";
        public const string EntityLinkUrl =                 "EntityLinkUrl";
        public const string ListName =                      "ListName";
    }
}
