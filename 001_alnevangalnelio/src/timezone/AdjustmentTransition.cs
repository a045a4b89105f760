/*
 * Holds one daylight-saving transition rule as six plain values. AdjustmentTransitionLoader fills
 * it from XML, and an Adjustment holds one for its start and one for its end. The copy constructor
 * copies every field, and since all six are value types (int, DayOfWeek, bool, DateTime), the copy
 * shares nothing with its source. No setter checks its input, so an out-of-range month, day or
 * week is stored as given.
 */
using System;

namespace alnevan.galnelio.timezone
{
    public class AdjustmentTransition
    {
        private int _day;
        private DayOfWeek _dayOfWeek;
        private bool _isFixedDateRule;
        private int _month;
        private DateTime _timeOfDay;
        private int _week;

        public int Day
        {
            get { return _day; }
            set { _day = value; }
        }

        public DayOfWeek DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }

        public bool IsFixedDateRule
        {
            get { return _isFixedDateRule; }
            set { _isFixedDateRule = value; }
        }

        public int Month
        {
            get { return _month; }
            set { _month = value; }
        }

        public DateTime TimeOfDay
        {
            get { return _timeOfDay; }
            set { _timeOfDay = value; }
        }

        public int Week
        {
            get { return _week; }
            set { _week = value; }
        }

        /// <summary>
        /// Used for serialization web requests.
        /// </summary>
        public AdjustmentTransition()
        {
        }

        /// <summary>
        /// Used for client side caching.
        /// </summary>
        /// <param name="copy"></param>
        public AdjustmentTransition(AdjustmentTransition copy)
        {
            // A null copy argument throws NullReferenceException on this first read.
            this.Day = copy.Day;
            this.DayOfWeek = copy.DayOfWeek;
            this.IsFixedDateRule = copy.IsFixedDateRule;
            this.Month = copy.Month;
            this.TimeOfDay = copy.TimeOfDay;
            this.Week = copy.Week;
        }
    }
}
