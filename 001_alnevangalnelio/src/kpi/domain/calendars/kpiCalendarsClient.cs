/*
 * Wraps the calendar endpoints of a project-scoped service. Each method builds a route from a
 * template, adds any route values it needs, and sends the call through CreateServiceCall inherited
 * from kpiClient. It returns that call's Task directly, without awaiting it. Delete carries its id
 * in the route and posts no body. Fetch, FetchDataSource and FetchPartition wrap their arguments
 * in a request object built with chained setters and post that object. Save posts the definition
 * itself. None of these methods fills the {domainKey} or {projectId} placeholders; only Delete
 * adds a route value of its own.
 */
using System.Threading.Tasks;
using alnevan.galnelio.hub.calendar;
using alnevan.galnelio.hub.definition.calendar;
using alnevan.galnelio.utility;
using Newtonsoft.Json;

namespace alnevan.galnelio.kpi.domain.calendars
{
    public class kpiCalendarsClient : kpiClient
    {
        public kpiCalendarsClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {

        }

        /// <summary>
        /// The id travels only in the {calendarId} route segment. Post&lt;bool&gt; is called with
        /// no body, and the service's bool reply is handed back as is.
        /// </summary>
        public Task<bool> Delete(long calendarId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/calendars/delete/{calendarId}");
            route.AddRouteValue("calendarId", calendarId);

            return CreateServiceCall(route, 5).Post<bool>();
        }

        /// <summary>
        /// Unlike Delete, the calendar id goes in the request body, together with the date range,
        /// rather than in the route.
        /// </summary>
        public Task<CalendarInfo> Fetch(long calendarId, Range<System.DateTime> range)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/calendars/fetch");
            var request = new FetchCalendarInfoRequest().Id(calendarId).Range(range);

            return CreateServiceCall(route, 5).Post<CalendarInfo, FetchCalendarInfoRequest>(request);
        }

        public Task<DataSourceInfo> FetchDataSource(DataSourceDef dataSourceDef, Range<System.DateTime> range)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/calendars/fetchdatasource");
            var request = new FetchDataSourceRequest().DataSource(dataSourceDef).Range(range);

            return CreateServiceCall(route, 5).Post<DataSourceInfo, FetchDataSourceRequest>(request);
        }

        /// <summary>
        /// A null initialCalendarId is placed in the request as is. The dashboards client's
        /// partition call, by contrast, puts its id in the route.
        /// </summary>
        public Task<CalendarPartitionInfo> FetchPartition(long? initialCalendarId, Range<System.DateTime> range)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/calendars/fetchpartition");
            var request = new FetchCalendarPartitionInfoRequest().InitialCalendarId(initialCalendarId).Range(range);

            return CreateServiceCall(route, 5).Post<CalendarPartitionInfo, FetchCalendarPartitionInfoRequest>(request);
        }

        /// <summary>
        /// Returns the CalendarDef the service sends back, not the argument.
        /// </summary>
        public Task<CalendarDef> Save(CalendarDef calendarDef)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/calendars/save");
            return CreateServiceCall(route, 5).Post<CalendarDef, CalendarDef>(calendarDef);
        }
    }
}
