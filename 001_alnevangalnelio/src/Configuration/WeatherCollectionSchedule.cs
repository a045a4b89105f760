/*
 * Defines when weather conditions are collected: a daily time window, an hourly periodicity and a
 * capture end date. GetConditionsInRange filters entries by shifting each entry's nearest hour
 * with the time zone's offset at that moment. It then asks areConditionsInRange whether the
 * shifted time lies inside the window on the requested date and falls on the periodicity. Only the
 * time-of-day parts of DailyStartTime and DailyEndTime set the window. Their dates matter only to
 * detect a window that crosses midnight. A default end time always becomes 23:59 on the minimum
 * date.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.weather;

namespace alnevan.galnelio.configuration
{
    public class WeatherCollectionSchedule
    {
        #region Nested Types

        public enum Type
        {
            Default,
            IntervalPeriodic
        }

        #endregion

        #region Private Members

        private DateTime _dailyEndTime;

        #endregion

        #region Properties

        public EntityKey Key { get; set; }
        public Type ScheduleType { get; set; }
        public DateTime CaptureEnd { get; set; }
        public DateTime DailyStartTime { get; set; }

        public DateTime DailyEndTime
        {
            get
            {
                return _dailyEndTime;
            }
            set
            {
                // A default value counts as unset. Setting default(DateTime) therefore gives
                // 0001-01-01 23:59, so the window runs to the end of the day.
                if (value == default(DateTime))
                {
                    _dailyEndTime = value + TimeSpan.Parse("23:59");
                }
                else
                {
                    _dailyEndTime = value;
                }
            }
        }

        public byte TimeZoneId { get; set; }
        /// <summary>
        /// Periodicity with 1 as the minimum.
        /// </summary>
        public TimeSpan Periodicity { get; set; }

        #endregion

        #region Constructors and Destructors

        public WeatherCollectionSchedule()
        {
            Key = new EntityKey();
            _dailyEndTime = default(DateTime) + TimeSpan.Parse("23:59");
        }

        /// <summary>
        /// Copy constructor. TimeZoneId is copied along with the schedule settings.
        /// </summary>
        public WeatherCollectionSchedule(WeatherCollectionSchedule rhs, bool copyKeys)
        {
            Key = (copyKeys && rhs.Key != null) ? new EntityKey(rhs.Key) : new EntityKey();
            ScheduleType = rhs.ScheduleType;
            CaptureEnd = rhs.CaptureEnd;
            DailyStartTime = rhs.DailyStartTime;
            // This goes through the setter, so a default end time in the source becomes 23:59 here
            // too.
            DailyEndTime = rhs.DailyEndTime;
            TimeZoneId = rhs.TimeZoneId;
            Periodicity = rhs.Periodicity;
        }

        #endregion

        #region Public Methods

        public List<WeatherConditions> GetConditionsInRange(List<WeatherConditions> inputConditions, DateTime requestedDate, TimeZoneInfo timeZoneInfo)
        {
            List<WeatherConditions> currentConditionsList = new List<WeatherConditions>();
            foreach (WeatherConditions conditions in inputConditions)
            {
                // The offset is taken at the entry's own time, so entries on either side of a
                // daylight-saving change get different offsets.
                TimeSpan offset = timeZoneInfo.GetUtcOffset(conditions.EntryTimeToNearestHour);
                if (areConditionsInRange(conditions, requestedDate, offset))
                {
                    currentConditionsList.Add(conditions);
                }
            }

            return currentConditionsList;
        }

        public bool areConditionsInRange(WeatherConditions weatherConditions, DateTime requestedDate, TimeSpan timeZoneOffset)
        {
            var calcDate = weatherConditions.EntryTimeToNearestHour.Add(timeZoneOffset);
            DateTime rangeStart = requestedDate.Add(DailyStartTime.TimeOfDay);
            // The times of day are added to requestedDate, so any time that requestedDate already
            // carries shifts the whole window.
            DateTime rangeEnd = requestedDate.Add(DailyEndTime.TimeOfDay);

            // An end date later than the start date marks a window past midnight. For example,
            // start 0001-01-01 22:00 and end 0001-01-02 02:00 on date D give D 22:00 to D+1 02:00.
            if (DailyEndTime.Date > DailyStartTime.Date)
            {
                rangeEnd = rangeEnd.AddDays(1);
            }

            if (calcDate < rangeStart)
            {
                return false;
            }

            if (calcDate > rangeEnd)
            {
                return false;
            }

            // Only the Hours component is read. A periodicity of one day (Hours 0) therefore also
            // accepts every entry in the window.
            if (Periodicity.Hours == 1 || Periodicity.Hours == 0) //only check the start, end dates
            {
                return true;
            }

            // The difference includes whole days, but .Hours keeps only the hour component. For
            // example, with a start of 0001-01-01 06:00 and an entry at 12:00, Hours is 6, and a
            // periodicity of 3 gives 6 % 3 == 0, which is true.
            if ((calcDate.Subtract(DailyStartTime).Hours) % Periodicity.Hours == 0)
            {
                return true;
            }

            return false;
        }

        public bool IsCapturing()
        {
            // Only dates are compared, so capturing continues through the whole CaptureEnd day by
            // the local clock.
            return DateTime.Today <= CaptureEnd.Date;
        }

        #endregion
    }
}
