namespace alnevan.galnelio.kpi.domain.admin.calendar {

    using System.Threading.Tasks;
    using kpi;

    /// <summary>
    /// Client Admin Calendar
    /// </summary>
    public class kpiCalendarAdminClient : kpiClient {

        /// <summary>
        /// 
        /// </summary>
        public long? PartitionId {
            // Reads and writes Context.PartitionId directly, so a change here is seen by every
            // client that reads the same context.
            get {
                return Context.PartitionId;
            }
            set {
                Context.PartitionId = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        public kpiCalendarAdminClient(kpiClient parent) : base(parent) { }

        /// <summary>
        /// Gets the calendar configuration.
        /// Method will default if no existing calendar configuration exist.
        /// </summary>
        /// <returns>Calendar Configuration (which may or may not be saved in the database.)</returns>
        public async Task<CalendarConfiguration> GetConfigurationAsync() {
            // This route names the placeholder {partitionId}, not {projectId}, and is filled by
            // the override below.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{partitionId}/admin/calendar");
            return await CreateServiceCall(route).Get<CalendarConfiguration>();
        }

        /// <summary>
        /// Update the calendar configuration.
        /// </summary>
        /// <param name="calendarConfiguration"></param>
        public async Task<CalendarConfiguration> UpdateConfigurationAsync(CalendarConfiguration calendarConfiguration) {
            // Sent as a POST with the whole configuration; the server's stored version is
            // returned.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{partitionId}/admin/calendar");
            return await CreateServiceCall(route).Post<CalendarConfiguration, CalendarConfiguration>(calendarConfiguration);
        }

        internal override void addDefaultRouteValues(kpiRoute route) {
            // Add default route values
            base.addDefaultRouteValues(route);

            // Add project id for legacy support where routes don't contain it
            if (Context.PartitionId != null) {
                // When no partition is set, {partitionId} is left unfilled in both calendar
                // routes.
                route.AddRouteValue("partitionId", Context.PartitionId);
            }
        }
    }
}
