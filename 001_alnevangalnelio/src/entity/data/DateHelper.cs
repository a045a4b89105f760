using System;
using System.Globalization;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.session;
using alnevan.galnelio.timezone;
using TimeZone = alnevan.galnelio.timezone.TimeZone;

namespace alnevan.galnelio.entity.data
{
    /// <summary>
    /// Converts date and time attributes of entities between UTC and a time zone, applying the
    /// zone's daylight-saving adjustments itself rather than using the system time zone.
    /// </summary>
    public static class DateHelper
    {

        public static void ConvertEntitySetDateTimesToUtc(EntitySet entitySet, SessionInstance session)
        {
            foreach (Entity entity in entitySet)
            {
                // Each top-level entity gets its own visited set, so an entity reached from two
                // roots is converted once per root.
                var processedEntities = new System.Collections.Generic.HashSet<Entity>();
                ConvertEntityDateTimesToUTC(entity, session, processedEntities);
            }
        }

        public static void ConvertEntitySetDateTimesToLocal(EntitySet entitySet, SessionInstance session)
        {
            var processedEntities = new System.Collections.Generic.HashSet<Entity>();
            foreach (Entity entity in entitySet)
            {
                ConvertEntityDateTimesToLocal(entity, session, processedEntities);
            }
        }

        public static void ConvertEntitySetDateTimesToTimeZoneTime(EntitySet entitySet, TimeZone timeZone)
        {
            var processedEntities = new System.Collections.Generic.HashSet<Entity>();
            foreach (Entity entity in entitySet)
            {
                ConvertEntityDateTimesToTimeZoneTime(entity, timeZone, processedEntities);
            }
        }

        public static void ConvertEntitySetDateTimesToTimeZoneTime(System.Collections.Generic.List<Entity> entities, TimeZone timeZone)
        {
            var processedEntities = new System.Collections.Generic.HashSet<Entity>();
            foreach (Entity entity in entities)
            {
                ConvertEntityDateTimesToTimeZoneTime(entity, timeZone, processedEntities);
            }
        }

        public static void ConvertEntityDateTimesToTimeZoneTime(Entity entity, TimeZone timeZone)
        {
            var processedEntities = new System.Collections.Generic.HashSet<Entity>();
            ConvertEntityDateTimesToTimeZoneTime(entity, timeZone, processedEntities);
        }

        /// <summary>
        /// Converts every DateTime or Time attribute, recursing into nested entity sets; the
        /// visited set stops cycles and repeat visits within one walk.
        /// </summary>
        public static void ConvertEntityDateTimesToTimeZoneTime(Entity entity, TimeZone timeZone, System.Collections.Generic.HashSet<Entity> processedEntities)
        {
            // Check if we've already processed this entity to avoid infinite recursion
            if (processedEntities.Contains(entity))
                return;
            
            processedEntities.Add(entity);

            foreach (EntityAttribute ea in entity.Attributes)
            {
                if ((ea.Value != null)
                    && (ea.DataType == EntityAttributeDataType.DateTime || ea.DataType == EntityAttributeDataType.Time))
                {
                    DateTime utcDate;
                    var parsed = DateTime.TryParse(ea.Value.ToString(), out utcDate);
                    // Values that do not parse as dates, or already parse as UTC, are left as they
                    // are.
                    if (!parsed || utcDate.Kind == DateTimeKind.Utc)
                    {
                        continue;
                    }
                    // A stored DateTime is passed on as it is, keeping its kind and fraction of a
                    // second; any other value, such as a string, is passed on as parsed.
                    ea.Value = ConvertUtcDateTimeToLocal(timeZone, ea.Value is DateTime storedDateTime ? storedDateTime : utcDate);
                }
                else if (ea.DataType == EntityAttributeDataType.Entity)
                {
                    var nestedEntitySet = ea.Value as EntitySet;
                    if (nestedEntitySet != null)
                    {
                        foreach (Entity nestedEntity in nestedEntitySet.Entities)
                        {
                            ConvertEntityDateTimesToTimeZoneTime(nestedEntity, timeZone, processedEntities);
                        }
                    }
                }
            }
        }

        public static void ConvertEntityDateTimesToUTC(Entity entity, SessionInstance session, System.Collections.Generic.HashSet<Entity> processedEntities)
        {
            // Check if we've already processed this entity to avoid infinite recursion
            if (processedEntities.Contains(entity))
                return;
            
            processedEntities.Add(entity);

            foreach (EntityAttribute ea in entity.Attributes)
            {
                if ((ea.Value != null)
                    && (ea.DataType == EntityAttributeDataType.DateTime || ea.DataType == EntityAttributeDataType.Time))
                {
                    DateTime dateTime;
                    // Values that do not parse are skipped.
                    if (!DateTime.TryParse(ea.Value.ToString(), out dateTime))
                    {
                        continue;
                    }
                    // A stored DateTime is passed on as it is, keeping its kind and fraction of a
                    // second; any other value, such as a string, is passed on as parsed.
                    ea.Value = ConvertLocalDateTimeToUtc(session, ea.Value is DateTime storedDateTime ? storedDateTime : dateTime);
                }
                else if (ea.DataType == EntityAttributeDataType.Entity)
                {
                    var nestedEntitySet = ea.Value as EntitySet;
                    if (nestedEntitySet != null)
                    {
                        foreach (Entity nestedEntity in nestedEntitySet.Entities)
                        {
                            ConvertEntityDateTimesToUTC(nestedEntity, session, processedEntities);
                        }
                    }
                }
            }
        }

        public static void ConvertEntityDateTimesToLocal(Entity entity, SessionInstance session, System.Collections.Generic.HashSet<Entity> processedEntities)
        {
            // Check if we've already processed this entity to avoid infinite recursion
            if (processedEntities.Contains(entity))
                return;
            
            processedEntities.Add(entity);

            foreach (EntityAttribute ea in entity.Attributes)
            {
                if ((ea.Value != null)
                    && (ea.DataType == EntityAttributeDataType.DateTime || ea.DataType == EntityAttributeDataType.Time))
                {
                    DateTime utcDate;
                    var parsed = DateTime.TryParse(ea.Value.ToString(), out utcDate);
                    if (!parsed || utcDate.Kind == DateTimeKind.Utc)
                    {
                        continue;
                    }
                    ea.Value = ConvertUtcDateTimeToLocal(session, ea.Value is DateTime storedDateTime ? storedDateTime : utcDate);
                }
                else if (ea.DataType == EntityAttributeDataType.Entity)
                {
                    var nestedEntitySet = ea.Value as EntitySet;
                    if (nestedEntitySet != null)
                    {
                        foreach (Entity nestedEntity in nestedEntitySet.Entities)
                        {
                            ConvertEntityDateTimesToLocal(nestedEntity, session, processedEntities);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MinValue and UTC-kind values come back unchanged, as does any value when the session is
        /// null.
        /// </summary>
        public static DateTime ConvertLocalDateTimeToUtc(SessionInstance session, DateTime value)
        {
            if ((session != null) && (value != DateTime.MinValue) && (value.Kind != DateTimeKind.Utc))
                return ConvertLocalDateTimeToUtc(session.TimeZone, value);

            return value;
        }

        /// <summary>
        /// Subtracts the zone offset and marks the result UTC. For example, 10:00 local at +02:00
        /// gives 08:00 UTC.
        /// </summary>
        public static DateTime ConvertLocalDateTimeToUtc(TimeZone timeZone, DateTime value)
        {
            if ((timeZone != null) && (value != DateTime.MinValue) && (value.Kind != DateTimeKind.Utc))
            {
                // The offset is looked up from the local value itself, so near a daylight-saving
                // change it may come from the wrong side of the transition.
                value = value.AddMinutes(-GetUtcOffset(timeZone, value).TotalMinutes);
                value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
            }

            return value;
        }

        public static DateTime ConvertUtcDateTimeToLocal(SessionInstance session, DateTime value)
        {
            if ((session != null) && (value != DateTime.MinValue) && (value.Kind != DateTimeKind.Local))
                return ConvertUtcDateTimeToLocal(session.TimeZone, value);

            return value;
        }

        /// <summary>
        /// Adds the zone offset and marks the result Local, although the result holds zone time,
        /// not machine time. Values already of Local kind come back unchanged.
        /// </summary>
        public static DateTime ConvertUtcDateTimeToLocal(TimeZone timeZone, DateTime value)
        {
            if ((timeZone != null) && (value != DateTime.MinValue) && (value.Kind != DateTimeKind.Local))
            {
                value = value.AddMinutes(GetUtcOffset(timeZone, value).TotalMinutes);
                value = DateTime.SpecifyKind(value, DateTimeKind.Local);
            }

            return value;
        }

        /// <summary>
        /// Checks if the local date of a UTC DateTime equals the current local date.
        /// </summary>
        public static bool DatePartEqualsLocalDatePart(TimeZone timeZone, DateTime utcValue)
        {
            var currentLocal = ConvertUtcDateTimeToLocal(timeZone, DateTime.UtcNow);
            var localValue = ConvertUtcDateTimeToLocal(timeZone, utcValue);
            return currentLocal.Date == localValue.Date;
        }

        /// <summary>
        /// Calculates the number of days between the UTC date of a DateTime and its local date.
        /// Returns 0 if both fall on the same day.
        /// </summary>
        public static int GetUtcToLocalDayCarry(TimeZone timeZone, DateTime utcValue)
        {
            var localValue = ConvertUtcDateTimeToLocal(timeZone, utcValue);
            var utcDate = utcValue.Date;
            var localDate = localValue.Date;
            var daysDiff = utcDate.Subtract(localDate);
            
            return daysDiff.Days;
        }

        /// <summary>
        /// Constructs a DateTime from separate date and time parts.
        /// datePart supplies the date (its time is ignored).
        /// timePart should be a UTC time (its date portion is ignored).
        /// Returns a UTC DateTime, shifted by the day carry of the time part when a time zone is given.
        /// </summary>
        public static DateTime ConstructFromParts(DateTime datePart, DateTime timePart, TimeZone sourceTimeZone = null)
        {
            // Combine the date with the time components as UTC
            var timeComponent = new DateTime(datePart.Year, datePart.Month, datePart.Day,
                                             timePart.Hour, timePart.Minute, timePart.Second,
                                             DateTimeKind.Utc);

            // Shift by the days the time part carries in the source time zone
            if (sourceTimeZone != null)
            {
                // The carry is worked out from timePart's own date, so daylight saving is judged
                // on that date and not on datePart's.
                var dayCarry = GetUtcToLocalDayCarry(sourceTimeZone, timePart);
                timeComponent = timeComponent.AddDays(dayCarry);
            }

            return timeComponent;
        }

        public static DateTime GetCurrentDateTime(SessionInstance session)
        {
            var now = DateTime.UtcNow;
            // The result is wall-clock time in the zone, marked Local so that a later call to
            // ConvertUtcDateTimeToLocal leaves it unchanged.
            var dateValue = now.AddMinutes(GetUtcOffset(session.TimeZone, now).TotalMinutes);
            return DateTime.SpecifyKind(dateValue, DateTimeKind.Local);
        }

        public static DateTime GetCurrentDateTime(TimeZone timeZone)
        {
            var now = DateTime.UtcNow;
            var dateValue = now.AddMinutes(GetUtcOffset(timeZone, now).TotalMinutes);
            return DateTime.SpecifyKind(dateValue, DateTimeKind.Local);
        }

        /// <summary>
        /// The base offset plus the daylight delta when the value falls in the daylight period of
        /// the adjustment covering its date. For example, base -05:00 with a 1 hour delta gives
        /// -04:00.
        /// </summary>
        public static TimeSpan GetUtcOffset(TimeZone timeZone, DateTime dateTime)
        {
            // timeZone must not be null; it is read here without a check.
            TimeSpan utcOffset = timeZone.BaseUtcOffset;
            Adjustment adjustment = getAdjustmentForTime(timeZone, dateTime);
            if ((adjustment != null) && (checkIsDaylightSavings(dateTime, adjustment)))
                utcOffset += adjustment.DaylightDelta;

            return utcOffset;
        }

        public static bool CheckIsDaylightSavings(TimeZone timeZone, DateTime dateTime)
        {
            Adjustment adjustment = getAdjustmentForTime(timeZone, dateTime);
            return ((adjustment != null) && (checkIsDaylightSavings(dateTime, adjustment)));
        }

        /// <summary>
        /// This adds the delta, which BackoutDaylightSavings subtracts, and applies it whether or
        /// not the date is in daylight time.
        /// </summary>
        public static DateTime AddDaylightSavings(TimeZone timeZone, DateTime dateTime)
        {
            Adjustment adjustment = getAdjustmentForTime(timeZone, dateTime);
            if (adjustment != null)
                return dateTime.Add(adjustment.DaylightDelta);
            else
                return dateTime;
        }

        public static DateTime BackoutDaylightSavings(TimeZone timeZone, DateTime dateTime)
        {
            Adjustment adjustment = getAdjustmentForTime(timeZone, dateTime);
            if (adjustment != null)
                return dateTime.Add(-adjustment.DaylightDelta);
            else
                return dateTime;
        }

        /// <summary>
        /// The transition times are shifted by the delta so the window can be compared with the
        /// value's own kind. Local values move only the start; other kinds with a positive delta
        /// move the start forward and the end back.
        /// </summary>
        private static bool checkIsDaylightSavings(DateTime dateTime, Adjustment adjustment)
        {
            // The transitions are computed before the null check below, so a null adjustment
            // throws here first.
            DateTime daylightSavingsStart = transitionToDateTime(dateTime.Year, adjustment.DaylightTransitionStart);
            DateTime daylightSavingsEnd = transitionToDateTime(dateTime.Year, adjustment.DaylightTransitionEnd);

            if (adjustment == null)
                return false;

            if (dateTime.Kind == DateTimeKind.Local)
            {
                daylightSavingsStart += adjustment.DaylightDelta;
            }
            else if (adjustment.DaylightDelta > TimeSpan.Zero)
            {
                daylightSavingsStart += adjustment.DaylightDelta;
                daylightSavingsEnd -= adjustment.DaylightDelta;
            }

            return checkIsDaylightSavings(daylightSavingsStart, dateTime, daylightSavingsEnd);
        }

        private static bool checkIsDaylightSavings(DateTime startTime, DateTime time, DateTime endTime)
        {
            int startTimeYear = startTime.Year;
            int endTimeYear = endTime.Year;

            // Everything is moved onto the start year. A window where start is later than end, as
            // in the southern hemisphere, is treated as wrapping across the year end.
            if (startTimeYear != endTimeYear)
                endTime = endTime.AddYears(startTimeYear - endTimeYear);

            if (startTimeYear != time.Year)
                time = time.AddYears(startTimeYear - time.Year);

            if (startTime > endTime)
                return (time < endTime || time >= startTime);
            else
                return (time >= startTime && time < endTime);
        }

        /// <summary>
        /// Turns a fixed-date or floating transition rule into a DateTime in the given year.
        /// </summary>
        private static DateTime transitionToDateTime(int year, AdjustmentTransition transition)
        {
            DateTime dateTime;
            int dayOfWeek;

            if (transition.IsFixedDateRule)
            {
                // A fixed day past the month end is clamped to the last day, so day 31 in February
                // becomes the 28th or 29th.
                dayOfWeek = System.DateTime.DaysInMonth(year, transition.Month);
                return new DateTime(year, transition.Month, (dayOfWeek < transition.Day) ? dayOfWeek : transition.Day,
                                    transition.TimeOfDay.Hour, transition.TimeOfDay.Minute, transition.TimeOfDay.Second, transition.TimeOfDay.Millisecond);
            }

            // Weeks 1 to 4 find the nth given weekday from the 1st of the month. For example, week
            // 2 Sunday in a month starting on Wednesday is 4 + 7 = 11 days later, the 12th.
            if (transition.Week <= 4)
            {
                dateTime = new DateTime(year, transition.Month, 1,
                                        transition.TimeOfDay.Hour, transition.TimeOfDay.Minute, transition.TimeOfDay.Second, transition.TimeOfDay.Millisecond);
                dayOfWeek = transition.DayOfWeek - dateTime.DayOfWeek;
                if (dayOfWeek < 0)
                    dayOfWeek += 7;
                dayOfWeek += 7 * (transition.Week - 1);

                if (dayOfWeek > 0)
                    dateTime = dateTime.AddDays(dayOfWeek);

                return dateTime;
            }

            // Week 5 or more means the last given weekday of the month, found by stepping back
            // from the last day.
            dayOfWeek = System.DateTime.DaysInMonth(year, transition.Month);
            dateTime = new DateTime(year, transition.Month, dayOfWeek,
                                    transition.TimeOfDay.Hour, transition.TimeOfDay.Minute, transition.TimeOfDay.Second, transition.TimeOfDay.Millisecond);

            dayOfWeek = dateTime.DayOfWeek - transition.DayOfWeek;

            if (dayOfWeek < 0)
                dayOfWeek += 7;
            if (dayOfWeek > 0)
                dateTime = dateTime.AddDays(-dayOfWeek);

            return dateTime;
        }

        /// <summary>
        /// Returns the first adjustment whose date range contains the value's date, inclusive at
        /// both ends, or null if none does.
        /// </summary>
        private static Adjustment getAdjustmentForTime(TimeZone timeZone, DateTime dateTime)
        {
            if (timeZone.Adjustments.Count > 0)
            {
                DateTime date = dateTime.Date;
                foreach (Adjustment adjustment in timeZone.Adjustments)
                {
                    if (adjustment.DateStart <= date && adjustment.DateEnd >= date)
                        return adjustment;
                }
            }
            return null;
        }

        /// <summary>
        /// Formats a DateTime into a string using culture invariant patterns.
        /// This base format is used for both cache keys and setting metadata values.
        /// Ensures consistent formatting regardless of user locale.
        /// </summary>
        /// <param name="dateTime">DateTime to format, may be null</param>
        /// <returns>Culture invariant formatted DateTime string, or empty string if dateTime is null</returns>
        public static string FormatInvariantDateTime(DateTime? dateTime)
        {
            if (dateTime.HasValue)
                return dateTime.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                return string.Empty;
        }

        /// <summary>
        /// Parses a string containing a DateTime value using culture invariant patterns.
        /// This base parser is used for both cache keys and setting metadata values.
        /// Ensures consistent parsing regardless of user locale.
        /// </summary>
        /// <param name="dateTime">String containing DateTime value, may be null or empty</param>
        /// <returns>Parsed DateTime or null if string is null, empty, or invalid</returns>
        public static DateTime? ParseInvariantDateTime(string dateTime)
        {
            DateTime dt;
            // Parsing is culture invariant with DateTimeStyles.None, so the Kind comes from the
            // string: Utc or Local when it holds a zone marker, Unspecified otherwise.
            if (String.IsNullOrEmpty(dateTime) == false

                && DateTime.TryParse(dateTime, System.Globalization.CultureInfo.InvariantCulture,
                                     System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }

            return null;
        }

        /// <summary>
        /// Attempts to parse a string into a DateTime using culture invariant formatting.
        /// This method is used to ensure a valid DateTime value regardless of user locale or formatting preferences.
        /// </summary>
        /// <param name="dateTime">String representation of DateTime</param>
        /// <param name="dateTimeValue">Output parameter containing parsed DateTime or UTC now if parsing fails</param>
        /// <returns>True if parsing succeeds, false if using fallback value</returns>
        public static bool TryParseInvariantDateTime(string dateTime, out DateTime dateTimeValue)
        {
            var valid = ParseInvariantDateTime(dateTime);
            // On failure the out value is the current UTC time, never MinValue, so callers must
            // check the return value.
            dateTimeValue = !valid.HasValue ? DateTime.UtcNow : valid.Value;
            return valid.HasValue;
        }

        public static string GetFormattingCultureCode(SessionInstance session)
        {
            // 1. Check if explicit formatting culture set
            // 2. If not set, get culture set for session
            // 3. If not set then get default culture
            return session?.Session?.FormattingCultureCode ?? session?.Session?.CultureCode ?? "en";
        }

        public static DateTime ParseDateTime(string dateTimeString, SessionInstance session)
        {
            // An empty input gives MinValue, which the converters and formatters here treat as "no
            // value".
            if (String.IsNullOrEmpty(dateTimeString))
                return DateTime.MinValue;

            // Get culture then use formatting culture if set, otherwise use session culture
            string formattingCultureCode = GetFormattingCultureCode(session);
            CultureInfo culture = CultureInfo.GetCultureInfo(formattingCultureCode);
            // Throws FormatException on bad input, and CultureNotFoundException for an unknown
            // culture code.
            return System.DateTime.Parse(dateTimeString, culture);
        }

        /// <summary>
        /// Formats a DateTime using a custom format string with the session's culture settings.
        /// Prevents MinValue DateTimes to be formatted.
        /// </summary>
        /// <param name="dateTime">DateTime value to format</param>
        /// <param name="session">Current session instance for culture information</param>
        /// <param name="formatString">Custom format string to apply</param>
        /// <returns>Formatted DateTime string according to session culture and custom format</returns>
        public static string FormatDateTime (DateTime? dateTime, SessionInstance session, string formatString)
        {
            // Get culture then use formatting culture if set, otherwise use session culture
            string formattingCultureCode = GetFormattingCultureCode(session);
            CultureInfo culture = CultureInfo.GetCultureInfo(formattingCultureCode);
            DateTimeFormat dateTimeFormat = ToDateTimeFormatEnum(formatString);
            // Only the four names in DateTimeFormatString map to culture patterns; any other
            // string is used as a raw .NET format string.
            if (dateTimeFormat == DateTimeFormat.Unknown)
            {
                // Backwards compatibility: Use custom format string
                return formatDateTime(dateTime, culture, formatString);
            }
            return FormatDateTime(dateTime, session, dateTimeFormat);
        }

        public static string FormatDateTime(DateTime? dateTime, string cultureCode, DateTimeFormat format)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(cultureCode);
            switch (format)
            {
                case DateTimeFormat.TimeShort:
                    // Use 't' format, customized for culture
                    return formatDateTime(dateTime, culture, "t");

                case DateTimeFormat.DateTimeShort:
                    // Use 'g' format, customized for culture
                    return formatDateTime(dateTime, culture, "g");

                case DateTimeFormat.DateShort:
                    // Use 'd' format, customized for culture
                    return formatDateTime(dateTime, culture, "d");

                case DateTimeFormat.DateLong:
                    // Use 'D' format, customized for culture
                    return formatDateTime(dateTime, culture, "D");

                case DateTimeFormat.LongTime:
                    // Use 'T' format, customized for culture
                    return formatDateTime(dateTime, culture, "T");

                default:
                    // Use 'g' format, customized for culture
                    return formatDateTime(dateTime, culture, "g");
            }
        }

        public static string FormatDateTime(DateTime? dateTime, SessionInstance session, DateTimeFormat format)
        {
            // Get culture then use formatting culture if set, otherwise use session culture
            string formattingCultureCode = GetFormattingCultureCode(session);
            return FormatDateTime(dateTime, formattingCultureCode, format);
        }

        private static DateTimeFormat ToDateTimeFormatEnum(string dateTimeFormat)
        {
            switch(dateTimeFormat)
            {
                case DateTimeFormatString.TimeShort:
                    return DateTimeFormat.TimeShort;

                case DateTimeFormatString.DateTimeShort:
                    return DateTimeFormat.DateTimeShort;

                case DateTimeFormatString.DateShort:
                    return DateTimeFormat.DateShort;

                case DateTimeFormatString.DateLong:
                    return DateTimeFormat.DateLong;
            }

            return DateTimeFormat.Unknown;
        }

        private static string formatDateTime(DateTime? dateTime, CultureInfo culture, string formatString)
        {
            string ret = string.Empty;
            // Null and MinValue both format as an empty string.
            if ( (dateTime != null) && (dateTime != DateTime.MinValue) )
            {
                ret = dateTime.Value.ToString(formatString, culture);
            }

            return ret;
        }

        public static DayOfWeek SqlDayOfWeekToDotNet(int dayOfWeek)
        {
            // On a regular 7 day week the process of converting 
            // between SQL and DotNET day of weeks is straight foward.

            // DOTNET defines:
            // Sunday = 0, Monday = 1, Tuesday = 2, 
            // Wednesday = 3, Thursday = 4, Friday = 5, 
            // Saturday = 6

            // SQL defines:
            // Sunday = 7, Monday = 1, Tuesday = 2,
            // Wednesday = 3, Thursday = 4, Friday = 5,
            // Saturday = 6

            // By taking the day of week modulus of 7 we can get the equivilent 
            // SQL conversion.

            return (DayOfWeek)(dayOfWeek % 7);
        }

        /// <summary>
        /// The sample outputs are for an en-US culture; other cultures change the order and
        /// separators.
        /// </summary>
        public enum DateTimeFormat
        {
            Unknown,
            DateShort,          // 6/15/2009
            DateLong,           // Monday, June 15, 2009
            DateTimeShort,      // 6/15/2009 1:45 PM
            TimeShort,          // 1:45 PM
            LongTime            // 1:45:30 PM
        }

        private static class DateTimeFormatString
        {
            public const string DateShort = "DateShort";
            public const string DateLong = "DateLong";
            public const string DateTimeShort = "DateTimeShort";
            public const string TimeShort = "TimeShort";
        }
    }
}
