/*
 * Names for daylight transition entries and their list; the six field names match the properties
 * of System.TimeZoneInfo.TransitionTime, from Day to Week.
 */
namespace alnevan.galnelio.timezone.loader
{
    public static class AdjustmentTransitionXml
     {
        public const string Day = @"Day";
        public const string DayOfWeek = @"DayOfWeek";
        public const string IsFixedDateRule = @"IsFixedDateRule";
        public const string Month = @"Month";
        public const string TimeOfDay = @"TimeOfDay";
        public const string Week = @"Week";
        public const string AdjustmentTransition = @"AdjustmentTransition";
        public const string AdjustmentTransitions = @"AdjustmentTransitions";
     }
}
