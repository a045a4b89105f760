namespace alnevan.galnelio.kpi.account {
    using alnevan.galnelio.kpi.account.automation;
    using alnevan.galnelio.kpi.account.filesync;
    using alnevan.galnelio.kpi.account.internals.start;
    using alnevan.galnelio.kpi.account.messages;
    using alnevan.galnelio.kpi.account.navigation;
    using alnevan.galnelio.kpi.account.notification;
    using alnevan.galnelio.kpi.account.outofoffice;
    using alnevan.galnelio.kpi.account.projects;
    using alnevan.galnelio.kpi.account.staticapplication;
    using alnevan.galnelio.kpi.account.storage;
    using alnevan.galnelio.kpi.account.tasks;

    /// <summary>
    /// 
    /// Pas client base library.
    /// 
    /// </summary>
    public class kpiAccountClient : kpiClient, kpiIClientContextProvider {

        /// <summary>
        /// Client context. Handles protocol and host information as well most route values.
        /// </summary>
        public kpiClientContext Context {
            // Set once in the constructor. The child clients below get the account client as their
            // parent rather than this context directly.
            get; protected set;
        }

        /// <summary>
        /// Constructor. No parent client since this is the starting client.
        /// </summary>
        /// <param name="context">Client context is used to construct full http/https endpoints.</param>
        public kpiAccountClient(kpiClientContext context) : base(null) {
            // Keep track of the context in case we need it separately.
            Context = context;
        }

        /// <summary>
        /// Start open source client.
        /// </summary>
        public kpiStartClient Start() {
            // This is the root client: base(null) means it has no parent. Every accessor below
            // returns a new child client on each call.
            return new kpiStartClient(this);
        }

        /// <summary>
        /// FileSync client.
        /// </summary>
        public kpiFileSyncClient FileSync() {
            return new kpiFileSyncClient(this);
        }

        /// <summary>
        /// Message client.
        /// </summary>
        public kpiMessageClient Message() {
            return new kpiMessageClient(this);
        }

        /// <summary>
        /// Projects client.
        /// </summary>
        public kpiProjectsClient Projects() {
            return new kpiProjectsClient(this);
        }

        /// <summary>
        /// Task client.
        /// </summary>
        /// <returns></returns>
        public kpiTaskClient Task() {
            // Each call returns a new task client; keep the instance if several calls share state.
            return new kpiTaskClient(this);
        }

        /// <summary>
        /// Storage client.
        /// </summary>
        /// <returns></returns> 
        public kpiStorageClient Storage() {
            // Storage calls use this client's context, including SessionToken for resource stream
            // routes.
            return new kpiStorageClient(this);
        }

        /// <summary>
        /// Static search client.
        /// </summary>
        /// <returns></returns> 
        public kpiStaticSearch StaticSearch() {
            return new kpiStaticSearch(this);
        }

        /// <summary>
        /// Out Of Office client
        /// </summary>
        /// <returns></returns>
        public kpiOutOfOfficeClient OutOfOffice() {
            return new kpiOutOfOfficeClient(this);
        }

        /// <summary>
        /// Navigation Client
        /// </summary>
        /// <returns></returns>
        public kpiNavigationClient Navigation() {
            return new kpiNavigationClient(this);
        }

        /// <summary>
        /// Notification client
        /// </summary>
        /// <returns></returns>
        public kpiNotificationClient Notification() {
            return new kpiNotificationClient(this);
        }

        /// <summary>
        /// Automation App Client
        /// </summary>
        /// <returns></returns>
        public kpiAutomationClient Automation() {
            return new kpiAutomationClient(this);
        }
    }
}
