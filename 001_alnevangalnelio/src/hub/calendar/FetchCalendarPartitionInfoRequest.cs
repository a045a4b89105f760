/*
 * A fetch request carrying an optional initial calendar Id, which reads as null when unset. Unlike
 * the calendar info request, its setter takes a nullable value and passes it straight to the
 * property store.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.calendar
{
    public class FetchCalendarPartitionInfoRequest : FetchRequest<FetchCalendarPartitionInfoRequest>
    {
        public long? InitialCalendarId() => Properties.LongOrDefault("InitialCalendarId", null);
        public FetchCalendarPartitionInfoRequest InitialCalendarId(long? initialCalendarId)
        {
            Properties.Long("InitialCalendarId", initialCalendarId);
            return this;
        }

        public FetchCalendarPartitionInfoRequest() : base("FetchCalendarPartitionInfoRequest") { }
        public FetchCalendarPartitionInfoRequest(PropertyCollection properties) : base(properties) { }
    }
}
