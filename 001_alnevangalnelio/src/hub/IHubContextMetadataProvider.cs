using alnevan.galnelio.calendar;
using alnevan.galnelio.hub.definition.function;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Looks up the metadata a runtime context needs while it runs: partition calendars and the
    /// functions an app defines.
    /// </summary>
    public interface IHubContextMetadataProvider
    {
        /// <summary>
        /// Null when the partition has no calendar of its own.
        /// </summary>
        CalendarConfiguration ResolveCalendarConfiguration(long partitionId);

        /// <summary>
        /// Null when the app defines no function of that name for the partition.
        /// </summary>
        Function ResolveFunction(string appName, long partitionId, string functionName);
    }
}
