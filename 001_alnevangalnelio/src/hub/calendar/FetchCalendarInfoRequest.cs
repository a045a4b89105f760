/*
 * A fetch request carrying an optional calendar Id. The getter returns null when no Id was stored,
 * but the setter accepts only a concrete value, so the Id cannot be cleared through it.
 */
using alnevan.galnelio.hub.definition.calendar;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.calendar
{
    public class FetchCalendarInfoRequest : FetchRequest<FetchCalendarInfoRequest>
    {
        public long? Id() => Properties.LongOrDefault("Id", null);
        public FetchCalendarInfoRequest Id(long id)
        {
            Properties.Long("Id", id);
            return this;
        }

        public FetchCalendarInfoRequest() : base("FetchCalendarInfoRequest") { }
        public FetchCalendarInfoRequest(PropertyCollection properties) : base(properties) { }
    }
}
