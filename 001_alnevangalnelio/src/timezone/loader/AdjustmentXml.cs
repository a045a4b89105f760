/*
 * Names for time zone adjustment entries and their list; the five field names match
 * System.TimeZoneInfo.AdjustmentRule properties such as DaylightDelta.
 */
namespace alnevan.galnelio.timezone.loader
{
    public static class AdjustmentXml
    {
        public const string DateEnd = @"DateEnd";
        public const string DateStart = @"DateStart";
        public const string DaylightDelta = @"DaylightDelta";
        public const string DaylightTransitionEnd = @"DaylightTransitionEnd";
        public const string DaylightTransitionStart = @"DaylightTransitionStart";
        public const string Adjustment = @"Adjustment";
        public const string Adjustments = @"Adjustments";
    }
}
