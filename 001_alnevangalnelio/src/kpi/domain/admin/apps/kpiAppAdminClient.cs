namespace alnevan.galnelio.kpi.domain.admin.apps {
    using alnevan.galnelio.kpi.domain.admin.apps.media;

    /// <summary>
    /// 
    /// App admin API.
    /// 
    /// </summary>
    public class kpiAppAdminClient : kpiClient {

        /// <summary>
        /// Name of the application.
        /// </summary>
        public string AppName {
            // Fixed when the client is constructed; only subclasses can change it.
            get; protected set;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="appName"></param>
        public kpiAppAdminClient(kpiClient parent, string appName) : base(parent) {
            // A null or empty appName is not rejected here; it flows into the {appName} route
            // value as given.
            AppName = appName;
        }

        /// <summary>
        /// Media API.
        /// </summary>
        /// <returns></returns>
        public kpiMediaAdminClient Media() {
            // Each call creates a new media client with this app client as its parent.
            return new kpiMediaAdminClient(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="route"></param>
        internal override void addDefaultRouteValues(kpiRoute route) {
            // appName is added before the base defaults are applied.
            route.AddRouteValue("appName", AppName);
            // Add default route values
            base.addDefaultRouteValues(route);
        }

    } // End of kpiAppAdminClient class declaration.
} // End of alnevan.galnelio namespace.
