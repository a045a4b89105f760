/*
 * Collects string constants for statistic-related names. Each value spells the same text as its
 * constant's name, so any code comparing against these compares against that exact, case-sensitive
 * text.
 */
namespace alnevan.galnelio.app
{
    public class AppStatisticXml
    {
        public const string AppStatisticAttribute = "AppStatisticAttribute";

        public const string AppStatisticAttributes = "AppStatisticAttributes";

        public const string IncludeStatistic = "IncludeStatistic";

        public const string IncludeEntityDefs = "IncludeEntityDefs";

        public const string Statistic = "Statistic";

        public const string Type = "Type";

        public const string Value = "Value";

        public const string ValueDescription = "ValueDescription";

        public const string ValueLabel = "ValueLabel";
    }
}
