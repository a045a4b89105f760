/*
 * Base types for calendar fetch requests. The non-generic class reads a date range from "RangeMin"
 * and "RangeMax". The generic subclass adds a setter that writes both bounds and returns the
 * concrete request type.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System;

namespace alnevan.galnelio.hub.calendar
{
    public abstract class FetchRequest : Propertied
    {
        /// <summary>
        /// Missing bounds default to DateTime.MinValue and DateTime.MaxValue, so a request with no
        /// range covers all dates.
        /// </summary>
        public Range<DateTime> Range() => new Range<DateTime>(Properties.DateOrDefault("RangeMin", DateTime.MinValue).Value, Properties.DateOrDefault("RangeMax", DateTime.MaxValue).Value);

        protected FetchRequest(string name) : base(name) { }
        protected FetchRequest(PropertyCollection properties) : base(properties) { }
    }

    public abstract class FetchRequest<TFetchRequest> : FetchRequest where TFetchRequest : FetchRequest
    {
        public TFetchRequest Range(Range<DateTime> range)
        {
            Properties.Date("RangeMin", range.Min);
            Properties.Date("RangeMax", range.Max);
            return this as TFetchRequest;
        }

        protected FetchRequest(string name) : base(name) { }
        protected FetchRequest(PropertyCollection properties) : base(properties) { }
    }
}
