/*
 * Element and attribute names for schedule XML: a schedule and its list, its key, a start point,
 * minute, hour, day, week and month offsets, an expiration, and the time-alignment settings.
 */
namespace alnevan.galnelio.scheduling.loader
{
    public static class ScheduleXml
    {
        public const string Schedule = "Schedule";
        public const string Schedules = "Schedules";
        public const string Key = "Key";
        public const string From = "From";
        public const string MinuteOffset = "MinuteOffset";
        /// <summary>
        /// The hour offset is read and written under the bare name "Offset", not "HourOffset",
        /// while every other offset name keeps its unit.
        /// </summary>
        public const string HourOffset = "Offset";
        public const string DayOffset = "DayOffset";
        public const string WeekOffset = "WeekOffset";
        public const string MonthOffset = "MonthOffset";
        public const string Expiration = "Expiration";
        public const string UseTimeAlignment = "UseTimeAlignment";
        public const string ResetTimeOffset = "ResetTimeOffset";
        public const string AlignmentType = "AlignmentType";
    }
}
