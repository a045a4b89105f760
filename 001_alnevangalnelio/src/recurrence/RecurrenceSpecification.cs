/*
 * Plain mutable settings for a recurrence rule: frequency, how it ends (Until date or Count),
 * interval, weekday flags and month/day/week-position selectors. No property validates its value
 * or checks it against the others, so unset members keep their type defaults: zero, false, null or
 * the first enum member.
 */
using System;

namespace alnevan.galnelio.recurrence
{
    public class RecurrenceSpecification
    {
        public RecurrenceFrequency Frequency
        {
            get;
            set;
        }

        public RecurrenceEndBy EndBy
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an unset end date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Until
        {
            get;
            set;
        }

        public long Count
        {
            get;
            set;
        }

        public long Interval
        {
            get;
            set;
        }

        public bool ByFixedDay
        {
            get;
            set;
        }

        /// <summary>
        /// The seven weekday flags are set independently; nothing here requires at least one of
        /// them to be true.
        /// </summary>
        public bool ByDaySunday
        {
            get;
            set;
        }

        public bool ByDayMonday
        {
            get;
            set;
        }

        public bool ByDayTuesday
        {
            get;
            set;
        }

        public bool ByDayWednesday
        {
            get;
            set;
        }

        public bool ByDayThursday
        {
            get;
            set;
        }

        public bool ByDayFriday
        {
            get;
            set;
        }

        public bool ByDaySaturday
        {
            get;
            set;
        }

        public RecurrenceMonth ByMonth
        {
            get;
            set;
        }

        public long ByMonthDay
        {
            get;
            set;
        }

        public RecurrenceDayOfWeek ByDayOfWeek
        {
            get;
            set;
        }

        public RecurrenceWeekFrequency ByDayOfWeekFrequency
        {
            get;
            set;
        }
    }
}
