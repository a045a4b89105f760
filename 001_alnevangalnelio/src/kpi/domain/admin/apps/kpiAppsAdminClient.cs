namespace alnevan.galnelio.kpi.domain.admin.apps {

    /// <summary>
    /// 
    /// App admin API.
    /// 
    /// </summary>
    public class kpiAppsAdminClient : kpiClient {

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        public kpiAppsAdminClient(kpiClient parent) : base(parent) {

        }

        /// <summary>
        /// Administer an application.
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public kpiAppAdminClient App(string appName) {
            // A new app client is created on every call and nothing is cached.
            return new kpiAppAdminClient(this, appName);
        }

    } // End of kpiAppsAdminClient class declaration.
} // End of alnevan.galnelio namespace.
