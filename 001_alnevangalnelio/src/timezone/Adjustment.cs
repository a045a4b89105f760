using System;

namespace alnevan.galnelio.timezone
{
    /// <summary>
    /// One daylight-saving rule, valid from DateStart to DateEnd. DaylightDelta is the shift
    /// applied during daylight time.
    /// </summary>
    public class Adjustment
    {
        private DateTime _dateEnd;
        private DateTime _dateStart;
        private TimeSpan _daylightDelta;
        private AdjustmentTransition _daylightTransitionEnd;
        private AdjustmentTransition _daylightTransitionStart;

        public DateTime DateEnd
        {
            get { return _dateEnd; }
            set { _dateEnd = value; }
        }

        public DateTime DateStart
        {
            get { return _dateStart; }
            set { _dateStart = value; }
        }

        public TimeSpan DaylightDelta
        {
            get { return _daylightDelta; }
            set { _daylightDelta = value; }
        }

        public AdjustmentTransition DaylightTransitionEnd
        {
            get { return _daylightTransitionEnd; }
            set { _daylightTransitionEnd = value; }
        }

        public AdjustmentTransition DaylightTransitionStart
        {
            get { return _daylightTransitionStart; }
            set { _daylightTransitionStart = value; }
        }

        /// <summary>
        /// Used for serialization web requests.
        /// </summary>
        public Adjustment()
        {
        }

        /// <summary>
        /// Used for client side caching.
        /// </summary>
        /// <param name="copy"></param>
        public Adjustment(Adjustment copy)
        {
            this.DateEnd = copy.DateEnd;
            this.DateStart = copy.DateStart;
            this.DaylightDelta = copy.DaylightDelta;
            // Transitions are copied into new instances, so the cached copy shares no mutable
            // objects with the source. A null transition in the source stays null in the copy.
            this.DaylightTransitionStart = copy.DaylightTransitionStart == null ? null : new AdjustmentTransition(copy.DaylightTransitionStart);
            this.DaylightTransitionEnd = copy.DaylightTransitionEnd == null ? null : new AdjustmentTransition(copy.DaylightTransitionEnd);
        }
    }
}
